// Code-behind of the Windows 8/10 touchpad gestures page.
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class GesturesView : UserControl {

        public GesturesView() {
            this.InitializeComponent();
        }
    }
}
