/*
 * Base for WPF commands that carry a verb string and leave running and enablement to subclasses. A
 * command is enabled exactly when its subclass reports no precondition messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ValleLor.Commands
{
    public abstract class WpfCommand : ICommand
    {
        private readonly string _verb;

        #region Ctor.
        protected WpfCommand(string verb)
        {
            _verb = verb;
        }
        #endregion

        public string Verb { get { return _verb; } }

        #region ICommand implementation.

        public void Execute(object parameter)
        {
            RunCommand(parameter);
        }

        public bool CanExecute(object parameter)
        {
            // Each yielded string is an unmet precondition, so an empty sequence means the command
            // can run; Count walks the whole sequence.
            return GetPreconditions(parameter).Count() < 1;
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets WPF re-query CanExecute on its own input and
            // focus changes, so subclasses need no way to raise this event.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #endregion

        #region Abstract methods

        protected abstract void RunCommand(object parameter);
        protected abstract IEnumerable<string> GetPreconditions(object parameter);

        #endregion
    }

}
