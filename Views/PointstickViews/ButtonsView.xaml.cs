/*
 * Constructs the control by loading its XAML markup and connecting named elements.
 */
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.PointstickViews
{
    public partial class ButtonsView : UserControl
    {
        public ButtonsView()
        {
            InitializeComponent();
        }
    }
}
