// Code-behind of the Windows 8/10 touchpad screen without scroll and zoom: shows the view model's pages in '_transition'.
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Welberex.ElroLio.Library.Domain;
    using Welberex.ElroLio.Library.Utility.Transitions;
    using Welberex.ElroLio.Models;
    using Welberex.ElroLio.ViewModels;

    public partial class BasicView : UserControl {

        public BasicView() {
            this.InitializeComponent();

            // InitializeComponent creates _transition, so the loader can only be built after that
            // call.
            m_pageLoader = new VisualTreePerfHelper(_transition);

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Moves the TransitionSubScreen subscription to the new view model, so a replaced view
        /// model no longer switches pages here. A non-null DataContext of another type makes the
        /// cast throw. A null DataContext leaves no view model and keeps the page already shown.
        /// </summary>
        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (m_viewModel != null) {
                m_viewModel.TransitionSubScreen -= OnTransitionSubScreen;
            }
            m_viewModel = (TouchpadViewModelWin8)DataContext;
            if (m_viewModel == null) {
                return;
            }
            m_viewModel.TransitionSubScreen += OnTransitionSubScreen;

            _transition.Content = m_pageLoader.CacheVisual(m_viewModel.CurrentView);
        }

        // Slides in the page the view model moves to.
        void OnTransitionSubScreen(object sender, EventArgs<TransitionEventArgs> e) {
            // The one shared transition is reused, so its start side is set anew before every page
            // change: (-1, 0) when LeftToRight is set, otherwise (1, 0).
            m_translateTransition.StartPoint = e.Data.LeftToRight ? new Point(-1, 0) : new Point(1, 0);

            _transition.Transition = m_translateTransition;
            _transition.Content = m_pageLoader.CacheVisual(e.Data.View);
        }

        /// <summary>
        /// Lasts 400 ms and is built once for this control.
        /// </summary>
        readonly TranslateTransition m_translateTransition = new TranslateTransition() { Duration = new Duration(TimeSpan.FromMilliseconds(400)) };

        TouchpadViewModelWin8 m_viewModel;

        readonly VisualTreePerfHelper m_pageLoader;
    }
}
