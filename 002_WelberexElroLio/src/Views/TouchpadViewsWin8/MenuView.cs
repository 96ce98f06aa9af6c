namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows.Controls;

    public partial class MenuView : UserControl {

        public MenuView() {
            this.InitializeComponent();
        }
    }
}
