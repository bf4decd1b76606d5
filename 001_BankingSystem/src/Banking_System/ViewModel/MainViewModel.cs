/*
 * View model for the home page: a fixed name plus settable version and description text.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class MainViewModel : BaseViewModel
    {
        public string Name { get { return "صفحه اصلی"; } }

        public string appVersion { get; set; }
        public string siteDescription { get; set; }
    }
}
