/*
 * View model for the registration page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class RegisterViewModel : BaseViewModel
    {
        public string Name { get { return "ثبت نرم‌افزار"; } }
    }
}
