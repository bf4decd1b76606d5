/*
 * View model for the loans page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class LoanViewModel : BaseViewModel
    {
        public string Name { get { return "وام‌ها"; } }
    }
}
