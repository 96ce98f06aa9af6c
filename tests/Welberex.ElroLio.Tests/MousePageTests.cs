/*
 * The mouse page through its view model, as the Devices page joins it: the check box reads the
 * device, Save writes it through Configuration, Default shows the driver's default.
 */
using Welberex.ElroLio.SystemAccess;
using Welberex.ElroLio.ViewModels;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class MousePageTests : SimulatedMachine
    {
        [Fact]
        public void MousePage_SavesTheOptionAndDefaultBringsTheDriverDefaultBack()
        {
            var page = new MouseViewModel();
            Assert.False(page.IsDisableTouchpadPointstickWithUSBMouseOn);

            page.IsDisableTouchpadPointstickWithUSBMouseOn = true;
            Assert.True(page.IsSaveEnabled);
            page.SaveCommand.Execute(null);
            Assert.Equal((int)USBMouseOn.USB_MOUSE_ENABLE, Get(DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn));
            Assert.False(page.IsSaveEnabled);
            Assert.True(new MouseViewModel().IsDisableTouchpadPointstickWithUSBMouseOn);

            page.DefaultCommand.Execute(null);
            Assert.False(page.IsDisableTouchpadPointstickWithUSBMouseOn);
            Assert.True(page.IsSaveEnabled);
            page.SaveCommand.Execute(null);
            Assert.Equal((int)USBMouseOn.USB_MOUSE_DISABLE, Get(DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn));
        }
    }
}
