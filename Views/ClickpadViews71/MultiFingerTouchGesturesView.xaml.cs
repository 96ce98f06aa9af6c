// Code-behind of MultiFingerTouchGesturesView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class MultiFingerTouchGesturesView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'Multi-finger gestures'
	// button of 'GesturesView'.
	//---------------------------------------------------------
	public partial class MultiFingerTouchGesturesView : UserControl
	{
		public MultiFingerTouchGesturesView()
		{
			InitializeComponent();
		}
	}
}
