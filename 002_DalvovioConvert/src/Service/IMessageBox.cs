/*
 * Dialog abstraction: a two-choice prompt that returns a bool, and a plain notice.
 */
using System.Windows;

namespace Dalvovio.Service
{
    public interface IMessageBox
    {
        bool Show(string message, MessageBoxButton button, string yes, string no, Type type);
        void Show(string message, Type type);
    }
}
