/*
 * Main window whose constructor only builds the layout declared in its XAML.
 */
using System.Windows;

namespace Banking_System
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
