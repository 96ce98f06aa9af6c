/*
 * What a view model asks its page to show next: the view, and whether it slides in from the left.
 */
using System.Windows;

namespace Welberex.ElroLio.Models
{
    public class TransitionEventArgs
    {
        public bool LeftToRight
        {
            get;
            set;
        }

        public FrameworkElement View
        {
            get;
            set;
        }
    }
}
