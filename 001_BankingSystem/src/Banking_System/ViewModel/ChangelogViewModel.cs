/*
 * View model for the changelog page, holding only a fixed display name.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class ChangelogViewModel : BaseViewModel
    {
        public string Name { get { return "تغییرات"; } }
    }
}
