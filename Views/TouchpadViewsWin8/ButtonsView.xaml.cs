/*
 * WPF user control whose constructor loads its XAML-defined layout.
 */
namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class ButtonsView : UserControl {

        public ButtonsView() {
            this.InitializeComponent();
        }
    }
}
