/*
 * Empty view model that adds nothing to the shared base class.
 */
using Dalvovio.ViewModels;

namespace Banking_System.ViewModel
{
    public class ChildViewExport : BaseViewModel
    {
    }
}
