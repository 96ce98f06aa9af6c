/*
 * Hosts the clickpad settings pages inside _transition: when the DataContext becomes a
 * ClickpadViewModel it shows that model's CurrentView, then slides in each view the model raises
 * through TransitionSubScreen. Only one view model is subscribed at a time, since the previous one
 * is detached on every DataContext change.
 */
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Library.Utility.Transitions;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.ViewModels;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//----------------------------------------------------------
	//
	// class BasicView
	//
	// Clickpad module's basic screen that is between 'LaptopLandingView'
   // and MenuView. 
	//----------------------------------------------------------
	public partial class BasicView : UserControl
	{
      //----------------------------------------------------------
      // C'tor
      //----------------------------------------------------------
      public BasicView()
      {
         // Must run first: it creates _transition, which the page loader below is built on.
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
            // Detaching keeps an old view model's TransitionSubScreen from still swapping pages in
            // this view.
            m_viewModel.TransitionSubScreen -= OnTransitionSubScreen;
         }
         // A DataContext that is neither null nor a ClickpadViewModel (or a subclass such as
         // TouchpadViewModel) makes this cast throw.
         m_viewModel = (ClickpadViewModel)DataContext;
         if (m_viewModel == null)
         {
            // With no view model, whatever page was last shown stays in _transition.
            return;
         }
         m_viewModel.TransitionSubScreen += OnTransitionSubScreen;
            
         // The first page goes in without this handler assigning a Transition.
         _transition.Content = m_pageLoader.CacheVisual(m_viewModel.CurrentView);
      }

      //----------------------------------------------------------
      // Animate between 'MenuView' and other setting views.
      //----------------------------------------------------------
      void OnTransitionSubScreen(object sender, EventArgs<TransitionEventArgs> e)
      {
      	   // LeftToRight gives a start point of (-1, 0), otherwise (1, 0); the one shared
      	   // transition is changed on every call.
      	   m_translateTransition.StartPoint = e.Data.LeftToRight ? new Point(-1, 0) : new Point(1, 0);
      
      	   _transition.Transition = m_translateTransition;
      	   _transition.Content = m_pageLoader.CacheVisual(e.Data.View);
      }

      // Effect for sliding the 'UserControl'.
      readonly TranslateTransition m_translateTransition = new TranslateTransition() { Duration = new Duration( TimeSpan.FromMilliseconds(400) ) };

      // The 'ViewModel' object.
      ClickpadViewModel m_viewModel;

      // Member of class 'VisualTreePerfHelper'
      readonly VisualTreePerfHelper m_pageLoader;
	}
}
