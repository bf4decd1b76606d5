/*
 * View model for the export page: a fixed display name and the save-file dialog service the caller
 * supplies.
 */
using Dalvovio.Service;
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class ExportViewModel : BaseViewModel
    {
        public string Name { get { return "خروجی"; } }

        private ISaveFileDialog _ISaveFileDialog;

        public ExportViewModel(ISaveFileDialog isv)
        {
            _ISaveFileDialog = isv;
        }
    }
}
