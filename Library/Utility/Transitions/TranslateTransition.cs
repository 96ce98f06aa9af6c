/*
 * Slides the new content in over the old one, from StartPoint to its place, over Duration.
 * StartPoint is in units of the presenter's size: (1,0) starts one width to the right, (-1,0) one
 * width to the left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Welberex.ElroLio.Library.Utility.Transitions
{
    public class TranslateTransition : Transition
    {
        public Duration Duration
        {
            get;
            set;
        }

        public Point StartPoint
        {
            get;
            set;
        }

        protected internal override void BeginTransition(TransitionPresenter presenter, ContentPresenter oldContent, ContentPresenter newContent)
        {
            TranslateTransform translate = new TranslateTransform(StartPoint.X * presenter.ActualWidth, StartPoint.Y * presenter.ActualHeight);
            newContent.RenderTransform = translate;

            // Both animations run from the start offset to zero and take the same time, so the end
            // of the horizontal one ends the transition.
            DoubleAnimation slideX = new DoubleAnimation(0, Duration);
            DoubleAnimation slideY = new DoubleAnimation(0, Duration);
            slideX.Completed += delegate { presenter.EndTransition(newContent); };

            translate.BeginAnimation(TranslateTransform.XProperty, slideX);
            translate.BeginAnimation(TranslateTransform.YProperty, slideY);
        }
    }
}
