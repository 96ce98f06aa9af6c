// Code-behind of the Windows 8/10 clickpad gestures page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class GesturesView
	//
	// 'UserControl' of the gestures page.
	//---------------------------------------------------------
	public partial class GesturesView : UserControl
	{
		public GesturesView()
		{
			InitializeComponent();
		}
	}
}
