// Code-behind of the Windows 8/10 clickpad basic screen: shows the view model's pages in '_transition'.
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Library.Utility.Transitions;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.ViewModels;

using System;
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//----------------------------------------------------------
	//
	// class BasicView
	//
	// Windows 8/10 clickpad module's basic screen: the tabs, the
	// current settings page and the Apply/Cancel/Default buttons.
	//----------------------------------------------------------
	public partial class BasicView : UserControl
	{
      //----------------------------------------------------------
      // C'tor
      //----------------------------------------------------------
      public BasicView()
      {
         InitializeComponent();

         m_pageLoader = new VisualTreePerfHelper(_transition);

         DataContextChanged += OnDataContextChanged;
      }

      //----------------------------------------------------------
      // Event handler for 'DataContextChanged'.
      //----------------------------------------------------------
      void OnDataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
      {
         if (m_viewModel != null)
         {
            m_viewModel.TransitionSubScreen -= OnTransitionSubScreen;
         }
         m_viewModel = (ClickpadViewModelWin8)DataContext;
         if (m_viewModel == null)
         {
            return;
         }
         m_viewModel.TransitionSubScreen += OnTransitionSubScreen;

         _transition.Content = m_pageLoader.CacheVisual(m_viewModel.CurrentView);
      }

      //----------------------------------------------------------
      // Animate between the setting views.
      //----------------------------------------------------------
      void OnTransitionSubScreen(object sender, EventArgs<TransitionEventArgs> e)
      {
         m_translateTransition.StartPoint = e.Data.LeftToRight ? new Point(-1, 0) : new Point(1, 0);

         _transition.Transition = m_translateTransition;
         _transition.Content = m_pageLoader.CacheVisual(e.Data.View);
      }

      // Effect for sliding the 'UserControl'.
      readonly TranslateTransition m_translateTransition = new TranslateTransition() { Duration = new Duration( TimeSpan.FromMilliseconds(400) ) };

      // The 'ViewModel' object.
      ClickpadViewModelWin8 m_viewModel;

      // Member of class 'VisualTreePerfHelper'
      readonly VisualTreePerfHelper m_pageLoader;
	}
}
