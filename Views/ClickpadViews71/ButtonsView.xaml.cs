// Code-behind of ButtonsView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class ButtonsView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'Buttons' button
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class ButtonsView : UserControl
	{
		public ButtonsView()
		{
			InitializeComponent();
		}
	}
}
