// Code-behind of the Windows 8/10 clickpad tapping page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivityTappingView
	//
	// 'UserControl' of the tapping page.
	//---------------------------------------------------------
	public partial class ClickpadSensitivityTappingView : UserControl
	{
		public ClickpadSensitivityTappingView()
		{
			InitializeComponent();
		}
	}
}
