/*
 * Builds a modal message window in code and waits for it to close. The notice overload calls the
 * prompt overload in OK mode and drops its result. The result is true only if the first button was
 * pressed; closing the window by the second button or from its title bar leaves it false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalvovio.Service
{
    /// <summary>
    /// A right-to-left dialog titled by the type; true when its first button is pressed.
    /// </summary>
    public class IMessageBoxDalvovio : IMessageBox
    {
        public bool Show(string message, MessageBoxButton button, string yes, string no, Type type)
        {
            // Starts false, so every way of closing the window other than the first button reports
            // false.
            bool result = false;
            Window window = new Window
            {
                Title = type.ToString(),
                FlowDirection = FlowDirection.RightToLeft,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            // In OK mode the first button gets a fixed label and yes is ignored, which is why the
            // notice overload can pass null for both labels.
            Button first = new Button { Content = button == MessageBoxButton.YesNo ? yes : "تایید", Margin = new Thickness(5), Padding = new Thickness(10, 2, 10, 2) };
            // The flag is set before Close, and ShowDialog returns only after the close, so Show
            // returns the updated value.
            first.Click += (s, e) => { result = true; window.Close(); };
            buttons.Children.Add(first);
            // Any value other than YesNo, including YesNoCancel, gets only the single first
            // button.
            if (button == MessageBoxButton.YesNo)
            {
                Button second = new Button { Content = no, Margin = new Thickness(5), Padding = new Thickness(10, 2, 10, 2) };
                second.Click += (s, e) => window.Close();
                buttons.Children.Add(second);
            }

            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            // MaxWidth with wrapping makes long messages grow the window in height rather than in
            // width, since the window sizes to its content.
            panel.Children.Add(new TextBlock { Text = message, MaxWidth = 400, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(5) });
            panel.Children.Add(buttons);
            window.Content = panel;
            // Blocks here until the window closes; it must run on the UI thread.
            window.ShowDialog();
            return result;
        }

        public void Show(string message, Type type)
        {
            Show(message, MessageBoxButton.OK, null, null, type);
        }
    }
}
