/*
 * Base of the transitions a TransitionPresenter plays from its old content to its new content.
 */
using System.Windows.Controls;

namespace Welberex.ElroLio.Library.Utility.Transitions
{
    public abstract class Transition
    {
        //----------------------------------------------------------
        // Animates the change inside the presenter. Each content sits in a host of its own, the new
        // one on top; when the animation ends the transition calls presenter.EndTransition with
        // the new host.
        //----------------------------------------------------------
        protected internal abstract void BeginTransition(TransitionPresenter presenter, ContentPresenter oldContent, ContentPresenter newContent);
    }
}
