/*
 * Shows its Content. When the content changes while IsTransitionEnabled is true and a Transition
 * is set, the old and the new content are shown together while the transition plays, the old one
 * is then dropped and TransitionCompleted is raised. Otherwise the new content replaces the old at
 * once. A change during a transition cuts it short: its old content is dropped at once and no
 * TransitionCompleted is raised for it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Welberex.ElroLio.Library.Utility.Transitions
{
    public class TransitionPresenter : FrameworkElement
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register(
                "Content",
                typeof (object),
                typeof (TransitionPresenter),
                new FrameworkPropertyMetadata(null, OnContentChanged));

        public static readonly DependencyProperty IsTransitionEnabledProperty =
            DependencyProperty.Register(
                "IsTransitionEnabled",
                typeof (bool),
                typeof (TransitionPresenter),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty TransitionProperty =
            DependencyProperty.Register(
                "Transition",
                typeof (Transition),
                typeof (TransitionPresenter),
                new FrameworkPropertyMetadata(null));

        public static readonly RoutedEvent TransitionCompletedEvent =
            EventManager.RegisterRoutedEvent(
                "TransitionCompleted",
                RoutingStrategy.Bubble,
                typeof (RoutedEventHandler),
                typeof (TransitionPresenter));

        // Holds the host of the current content and, during a transition, the old one beneath it.
        private readonly Grid m_root;

        private ContentPresenter m_currentHost;

        // Host of the content being replaced; null while no transition plays.
        private ContentPresenter m_oldHost;

        public TransitionPresenter()
        {
            m_currentHost = new ContentPresenter();
            m_root = new Grid();
            m_root.Children.Add(m_currentHost);
            AddVisualChild(m_root);

            // Content sliding in from outside is not drawn beyond the presenter.
            ClipToBounds = true;
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsTransitionEnabled
        {
            get { return (bool) GetValue(IsTransitionEnabledProperty); }
            set { SetValue(IsTransitionEnabledProperty, value); }
        }

        public Transition Transition
        {
            get { return (Transition) GetValue(TransitionProperty); }
            set { SetValue(TransitionProperty, value); }
        }

        public event RoutedEventHandler TransitionCompleted
        {
            add { AddHandler(TransitionCompletedEvent, value); }
            remove { RemoveHandler(TransitionCompletedEvent, value); }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return m_root;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            m_root.Measure(availableSize);
            return m_root.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            m_root.Arrange(new Rect(finalSize));
            return finalSize;
        }

        //----------------------------------------------------------
        // Called by the transition when it has played. A transition cut short by a later change
        // no longer owns the current host and ends without effect.
        //----------------------------------------------------------
        internal void EndTransition(ContentPresenter newContent)
        {
            if (newContent != m_currentHost || m_oldHost == null)
            {
                return;
            }

            RemoveOldHost();

            // Raised last, so a handler may set the content again.
            RaiseEvent(new RoutedEventArgs(TransitionCompletedEvent, this));
        }

        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TransitionPresenter) d).ChangeContent(e.NewValue);
        }

        private void ChangeContent(object newContent)
        {
            // The old content of a transition still playing leaves first, so it can be shown again.
            RemoveOldHost();

            Transition transition = Transition;
            if (IsTransitionEnabled && transition != null)
            {
                m_oldHost = m_currentHost;
                m_currentHost = new ContentPresenter { Content = newContent };
                m_root.Children.Add(m_currentHost);

                transition.BeginTransition(this, m_oldHost, m_currentHost);
            }
            else
            {
                m_currentHost.Content = newContent;
            }
        }

        private void RemoveOldHost()
        {
            if (m_oldHost != null)
            {
                // Emptying the host frees its content to become the child of another host.
                m_oldHost.Content = null;
                m_root.Children.Remove(m_oldHost);
                m_oldHost = null;
            }
        }
    }
}
