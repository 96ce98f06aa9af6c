// Code-behind of the pointstick's sensitivity page.
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.PointstickViews
{
    public partial class SensitivityView : UserControl
    {
        public SensitivityView()
        {
            InitializeComponent();
        }
    }
}
