/*
 * Shows the touchpad settings pages in _transition, taking the first page from the
 * TouchpadViewModel's CurrentView and sliding in each later page that its TransitionSubScreen
 * event names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Library.Utility.Transitions;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.ViewModels;

namespace Welberex.ElroLio.Views.TouchpadViews
{
    public partial class BasicView : UserControl
    {
        private readonly VisualTreePerfHelper m_pageLoader;
        private readonly TranslateTransition m_translateTransition;
        private TouchpadViewModel m_viewModel;

        public BasicView()
        {
            m_translateTransition = new TranslateTransition { Duration = new Duration(TimeSpan.FromMilliseconds(400)) };
            // Creates _transition, which the page loader below needs.
            InitializeComponent();
            m_pageLoader = new VisualTreePerfHelper(_transition);
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (m_viewModel != null)
            {
                // Prevents a replaced view model from still switching pages in this view.
                m_viewModel.TransitionSubScreen -= OnTransitionSubScreen;
            }
            // TouchpadViewModel derives from ClickpadViewModel, yet a plain ClickpadViewModel here
            // makes the cast throw; null returns and keeps the last page.
            m_viewModel = (TouchpadViewModel)DataContext;
            if (m_viewModel == null)
            {
                return;
            }
            m_viewModel.TransitionSubScreen += OnTransitionSubScreen;
            _transition.Content = m_pageLoader.CacheVisual(m_viewModel.CurrentView);
        }

        private void OnTransitionSubScreen(object sender, EventArgs<TransitionEventArgs> e)
        {
            // LeftToRight picks (-1, 0), otherwise (1, 0); the same transition object is reused
            // and changed on each call.
            m_translateTransition.StartPoint = e.Data.LeftToRight ? new Point(-1, 0) : new Point(1, 0);
            _transition.Transition = m_translateTransition;
            _transition.Content = m_pageLoader.CacheVisual(e.Data.View);
        }
    }
}
