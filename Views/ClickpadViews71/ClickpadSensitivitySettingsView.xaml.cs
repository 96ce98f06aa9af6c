// Code-behind of ClickpadSensitivitySettingsView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivitySettingsView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'Sensitivity' button
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class ClickpadSensitivitySettingsView : UserControl
	{
		public ClickpadSensitivitySettingsView()
		{
			InitializeComponent();
		}
	}
}
