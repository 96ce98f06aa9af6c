/*
 * A user control whose bool dependency property starts or stops an animation. Setting IsAnimating
 * to true begins the RootStoryboard resource, and setting it false stops it, through the static
 * change callback registered in the property metadata.
 */
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//-----------------------------------------------------------
	//
	// class ScrollAndZoomView
	//
	// The 'ScrollAndZoomView' of Clickpad Module. 
	//-----------------------------------------------------------
	public partial class ScrollAndZoomView : UserControl
	{
		public ScrollAndZoomView()
		{
			InitializeComponent();
		}

		//-----------------------------------------------------------
		// Property for 'IsAnimating'.
		//-----------------------------------------------------------
		public bool IsAnimating
		{
			get { return (bool)GetValue(IsAnimatingProperty); }
			set { SetValue(IsAnimatingProperty, value); }
		}
		/// <summary>
		/// The metadata gives no default, so the value starts false and nothing animates until it
		/// is set to true.
		/// </summary>
		public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.Register("IsAnimating", typeof(bool), typeof(ScrollAndZoomView), new UIPropertyMetadata(OnIsAnimatingChanged));
		//-----------------------------------------------------------
		// Begin/End the 'Storyboard'.
		//-----------------------------------------------------------
		static void OnIsAnimatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
         ScrollAndZoomView owner = d as ScrollAndZoomView;
			// FindResource throws if no RootStoryboard is found up the resource chain.
			if ( (bool)e.NewValue )
				((System.Windows.Media.Animation.Storyboard)owner.FindResource("RootStoryboard")).Begin();
			else
				((System.Windows.Media.Animation.Storyboard)owner.FindResource("RootStoryboard")).Stop();
		}
	}
}
