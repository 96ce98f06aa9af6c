namespace Welberex.ElroLio.ViewModels
{
    //----------------------------------------------------------
    //
    // class TouchpadViewModel
    //
    // Pages of a touchpad that TouchpadViews/BasicView hosts: the
    // same settings and pages as the clickpad's, so it is the
    // 'ClickpadViewModel' under the name that view uses.
    //----------------------------------------------------------
    public class TouchpadViewModel : ClickpadViewModel
    {
    }
}
