/*
 * View model for the salaries page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class SalaryViewModel : BaseViewModel
    {
        public string Name { get { return "حقوق"; } }
    }
}
