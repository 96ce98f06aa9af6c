// Code-behind of the Windows 8/10 touchpad scroll and zoom page.
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class ScrollAndZoomView : UserControl {

        public ScrollAndZoomView() {
            this.InitializeComponent();
        }
    }
}
