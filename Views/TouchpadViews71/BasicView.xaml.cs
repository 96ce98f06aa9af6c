// Code-behind of BasicView.xaml (TouchpadViews71): the touchpad's Windows 7 2013 screen, hosting ClickpadViews71.BasicView.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.TouchpadViews71
{
	//---------------------------------------------------------
	//
	// class BasicView
	//
	// Windows 7 2013 basic screen of a touchpad that is not a clickpad:
	// the 'ClickpadViews71.BasicView' inside inherits the DataContext,
	// a 'TouchpadViewModel71', and shows its pages.
	//---------------------------------------------------------
	public partial class BasicView : UserControl
	{
		public BasicView()
		{
			InitializeComponent();
		}
	}
}
