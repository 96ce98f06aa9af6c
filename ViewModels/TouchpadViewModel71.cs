namespace Welberex.ElroLio.ViewModels
{
    //----------------------------------------------------------
    //
    // class TouchpadViewModel71
    //
    // Windows 7 2013 pages of a touchpad that is not a clickpad:
    // the same settings and pages as the clickpad's, so it is
    // the 'ClickpadViewModel71' under the name the Devices page uses.
    //----------------------------------------------------------
    public class TouchpadViewModel71 : ClickpadViewModel71
    {
    }
}
