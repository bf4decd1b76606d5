/*
 * View model for the persons page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class PersonViewModel : BaseViewModel
    {
        public string Name { get { return "اشخاص"; } }
    }
}
