// Code-behind of the Windows 8/10 clickpad scroll and zoom page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class ScrollAndZoomView
	//
	// 'UserControl' of the scroll and zoom page.
	//---------------------------------------------------------
	public partial class ScrollAndZoomView : UserControl
	{
		public ScrollAndZoomView()
		{
			InitializeComponent();
		}
	}
}
