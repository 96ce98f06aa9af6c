// Code-behind of the clickpad's Buttons page (ButtonsView.xaml); its bindings go to ClickpadViewModel.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class ButtonsView
	//
	// 'UserControl' of the Buttons page of 'BasicView':
	// buttons on/off, double-click speed and the left, right and middle button actions.
	//---------------------------------------------------------
	public partial class ButtonsView : UserControl
	{
		public ButtonsView()
		{
			InitializeComponent();
		}
	}
}
