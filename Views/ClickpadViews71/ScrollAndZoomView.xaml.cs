// Code-behind of ScrollAndZoomView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class ScrollAndZoomView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'Scroll and zoom' button
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class ScrollAndZoomView : UserControl
	{
		public ScrollAndZoomView()
		{
			InitializeComponent();
		}
	}
}
