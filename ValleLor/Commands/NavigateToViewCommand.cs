/*
 * A Navigate command that stores the view object it was built with and yields no preconditions, so
 * CanExecute returns true for any parameter.
 */
using System.Collections.Generic;

namespace ValleLor.Commands
{
    public class NavigateToViewCommand : WpfCommand
    {
        private readonly object _viewToNavigate;

        public NavigateToViewCommand(object viewToNavigate) : base("Navigate")
        {
            _viewToNavigate = viewToNavigate;
        }

        protected override void RunCommand(object parameter)
        {
        }

        protected override IEnumerable<string> GetPreconditions(object parameter)
        {
            yield break;
        }
    }
}
