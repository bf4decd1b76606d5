/*
 * Command that runs the given actions. Its enabled state is asked for again whenever WPF's
 * CommandManager suggests a requery, and the command parameter is ignored.
 */
using System;
using System.Windows.Input;

namespace Dalvovio.ViewModels
{
    public class ButtonInterface : ICommand
    {
        private Action _execute;
        private Func<bool> _canExecute;

        public ButtonInterface(Action execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets WPF decide when buttons re-check CanExecute; no
            // method here raises the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // canExecute must not be null: this call would throw NullReferenceException.
            return _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
