// Code-behind of the Windows 8/10 touchpad tapping page.
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class ClickpadSensitivityTappingView : UserControl {

        public ClickpadSensitivityTappingView() {
            this.InitializeComponent();
        }
    }
}
