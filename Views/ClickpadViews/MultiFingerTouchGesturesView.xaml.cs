// Code-behind of the clickpad's multi-finger gestures page (MultiFingerTouchGesturesView.xaml); its bindings go to ClickpadViewModel.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class MultiFingerTouchGesturesView
	//
	// 'UserControl' of the multi-finger gestures page of 'BasicView':
	// quick launch, flick and the four-finger swipes.
	//---------------------------------------------------------
	public partial class MultiFingerTouchGesturesView : UserControl
	{
		public MultiFingerTouchGesturesView()
		{
			InitializeComponent();
		}
	}
}
