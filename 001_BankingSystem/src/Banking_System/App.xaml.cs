using System.Windows;

namespace Banking_System
{
    public partial class App : Application
    {
    }
}
