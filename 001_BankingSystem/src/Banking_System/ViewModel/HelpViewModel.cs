/*
 * View model for the help page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class HelpViewModel : BaseViewModel
    {
        public string Name { get { return "راهنما"; } }
    }
}
