/*
 * A command that runs the given action; it can always run, so CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;

namespace Welberex.ElroLio.Library.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action m_execute;

        public DelegateCommand(Action execute)
        {
            m_execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            m_execute();
        }
    }
}
