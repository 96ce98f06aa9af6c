// Code-behind of the Windows 8/10 touchpad multi-finger gestures page.
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class MultiFingerTouchGesturesView : UserControl {

        public MultiFingerTouchGesturesView() {
            this.InitializeComponent();
        }
    }
}
