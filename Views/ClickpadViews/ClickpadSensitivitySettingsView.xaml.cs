/*
 * Code-behind for a user control whose constructor only loads the markup-defined content, keeping
 * no state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivitySettingsView
	//
	// 'UserControl' corresponding to 'Sensitivity' button 
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class ClickpadSensitivitySettingsView : UserControl
	{
		public ClickpadSensitivitySettingsView()
		{
			// Builds the element tree from the paired XAML.
			InitializeComponent();
		}
	}
}
