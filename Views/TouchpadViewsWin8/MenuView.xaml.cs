namespace Welberex.ElroLio.Views.TouchpadViewsWin8 {
    using System.Windows;
    using System.Windows.Controls;

    public partial class MenuView : UserControl {

        public MenuView() {
            this.InitializeComponent();
        }

        // The tab row of the touchpad pages; the screen without scroll and zoom sets this to false.
        public bool IsScrollAndZoomTabShown {
            get { return this.ScrollAndZoomTab.Visibility == Visibility.Visible; }
            set { this.ScrollAndZoomTab.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
