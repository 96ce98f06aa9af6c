using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class ClickpadSensitivityTappingView
	//
	// 'UserControl' corresponding to 'tapping' button 
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class ClickpadSensitivityTappingView : UserControl
	{
		public ClickpadSensitivityTappingView()
		{
			InitializeComponent();
		}
	}
}
