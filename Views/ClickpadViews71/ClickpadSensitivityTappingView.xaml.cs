// Code-behind of ClickpadSensitivityTappingView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivityTappingView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'tapping' button
	// of 'ClickpadSensitivitySettingsView'.
	//---------------------------------------------------------
	public partial class ClickpadSensitivityTappingView : UserControl
	{
		public ClickpadSensitivityTappingView()
		{
			InitializeComponent();
		}
	}
}
