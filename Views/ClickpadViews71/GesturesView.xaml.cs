// Code-behind of GesturesView.xaml (ClickpadViews71); its bindings go to ClickpadViewModel71.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews71
{
	//---------------------------------------------------------
	//
	// class GesturesView
	//
	// Windows 7 2013 clickpad pages: 'UserControl' corresponding to 'Gestures' button
	// of 'BasicView'.
	//---------------------------------------------------------
	public partial class GesturesView : UserControl
	{
		public GesturesView()
		{
			InitializeComponent();
		}
	}
}
