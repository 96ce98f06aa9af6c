// Code-behind of the Windows 8/10 clickpad sensitivity page.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViewsWin8
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivitySettingsView
	//
	// 'UserControl' of the sensitivity page.
	//---------------------------------------------------------
	public partial class ClickpadSensitivitySettingsView : UserControl
	{
		public ClickpadSensitivitySettingsView()
		{
			InitializeComponent();
		}
	}
}
