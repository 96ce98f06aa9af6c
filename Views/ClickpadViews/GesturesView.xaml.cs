// Code-behind of the clickpad's Gestures page (GesturesView.xaml); its bindings go to ClickpadViewModel.
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.ClickpadViews
{
	//---------------------------------------------------------
	//
	// class GesturesView
	//
	// 'UserControl' of the Gestures page of 'BasicView':
	// gestures on/off, pan scrolling and its speed, inertial scrolling, pinch zoom and pivot rotation.
	//---------------------------------------------------------
	public partial class GesturesView : UserControl
	{
		public GesturesView()
		{
			InitializeComponent();
		}
	}
}
