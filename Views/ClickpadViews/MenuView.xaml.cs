using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class MenuView
	//
	// Clickpad module's MenuView correponding to Menu button.
	//----------------------------------------------------------
	public partial class MenuView : UserControl
	{	
		public MenuView()
		{
			InitializeComponent();
		}
	}
}
