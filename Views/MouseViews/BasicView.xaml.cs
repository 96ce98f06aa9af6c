// Code-behind of the mouse page.
using System.Windows.Controls;

namespace Welberex.ElroLio.Views.MouseViews
{
    public partial class BasicView : UserControl
    {
        public BasicView()
        {
            InitializeComponent();
        }
    }
}
