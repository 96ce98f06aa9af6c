/*
 * WPF user control backed by XAML markup.
 */
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class ClickpadSensitivitySettingsView : UserControl {

        public ClickpadSensitivitySettingsView() {
            // Builds the controls declared in the XAML; without this call the view is empty.
            this.InitializeComponent();
        }
    }
}
