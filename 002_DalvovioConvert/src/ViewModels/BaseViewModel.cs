/*
 * Base for view models: raises property-change notices for bindings and gives every subclass a
 * default message-box service.
 */
using System.ComponentModel;

namespace Dalvovio.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected Service.IMessageBox _IMessageBox = new Service.IMessageBoxDalvovio();

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
