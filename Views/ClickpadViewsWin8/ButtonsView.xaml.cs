// Code-behind of the Windows 8/10 clickpad buttons page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class ButtonsView
	//
	// 'UserControl' of the buttons page.
	//---------------------------------------------------------
	public partial class ButtonsView : UserControl
	{
		public ButtonsView()
		{
			InitializeComponent();
		}
	}
}
