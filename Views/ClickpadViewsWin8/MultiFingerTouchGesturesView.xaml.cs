// Code-behind of the Windows 8/10 clickpad multi-finger gestures page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class MultiFingerTouchGesturesView
	//
	// 'UserControl' of the multi-finger gestures page.
	//---------------------------------------------------------
	public partial class MultiFingerTouchGesturesView : UserControl
	{
		public MultiFingerTouchGesturesView()
		{
			InitializeComponent();
		}
	}
}
