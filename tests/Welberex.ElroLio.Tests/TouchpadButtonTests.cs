/*
 * Tests the touchpad button settings in Configuration: reading assignments from the simulated
 * device with registry fallbacks, saving only fields that changed, reading defaults, and the
 * left-handed swap of the button zones. The double-click speed is kept as 1100 minus the system
 * double-click time.
 */
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class TouchpadButtonTests : SimulatedMachine
    {
        [Fact]
        public void Read_TakesAssignmentsFromTheDeviceAndRunAppPathsFromTheRegistry()
        {
            SetUserValue(PlugInConfig, "LeftButtonRunApp", @"C:\left.exe");
            SetUserValue(PlugInConfig, "ExButton4RunApp", @"C:\right.exe");
            // The right button's path is read from ExButton4RunApp, so this value must be ignored.
            SetUserValue(PlugInConfig, "RightButtonRunApp", @"C:\unused.exe");
            // Sets the extended right-button property to 5, an assignment distinct from the left's
            // 1 and the middle's 4.
            Set(DeviceProperty.DP_RightButtonEx, 5);

            TouchpadButton buttons = Config.GetTouchpadButtonSettings();

            Assert.True(buttons.bButtonsEnabled);
            Assert.Equal(1, buttons.iLeftButtonAssignment);
            // An omni-mode clickpad keeps its right button in the extended property.
            Assert.Equal(5, buttons.iRightButtonAssignment);
            Assert.Equal(4, buttons.iMiddleButtonAssignment);
            Assert.Equal(@"C:\left.exe", buttons.sLeftButtonExePath);
            Assert.Equal(@"C:\right.exe", buttons.sRightButtonExePath);
            // No run-app value exists for the middle button, so its path stays null.
            Assert.Null(buttons.sMiddleButtonExePath);
            // 1100 minus the system double-click time of 500 ms.
            Assert.Equal(600, buttons.dDoubleClickSpeed);
        }

        [Fact]
        public void Read_FallsBackToTheRegistryWhenTheDeviceSaysZero()
        {
            // Zero means no assignment on the device, so each button falls back to its
            // PlugInActionId under the SynTP key.
            Set(DeviceProperty.DP_LeftButton, 0);
            Set(DeviceProperty.DP_RightButtonEx, 0);
            Set(DeviceProperty.DP_MiddleButton, 0);
            SetUserValue(SynTP, "LeftButtonPlugInActionId", 13);
            // The right button again reads the ExButton4 name; the middle has no registry value
            // and stays 0.
            SetUserValue(SynTP, "ExButton4PlugInActionId", 11);

            TouchpadButton buttons = Config.GetTouchpadButtonSettings();

            Assert.Equal(13, buttons.iLeftButtonAssignment);
            Assert.Equal(11, buttons.iRightButtonAssignment);
            Assert.Equal(0, buttons.iMiddleButtonAssignment);
        }

        [Fact]
        public void Save_WritesEnabledStateAndDoubleClickSpeedToDeviceAndSystem()
        {
            TouchpadButton buttons = Config.GetTouchpadButtonSettings();
            buttons.bButtonsEnabled = false;
            // 700 is saved as 1100 - 700 = 400, both to the device and as the system double-click
            // time, and reads back as 1100 - 400 = 700.
            buttons.dDoubleClickSpeed = 700;

            Config.SaveTouchpadSettings(buttons);

            Assert.Equal(0, Get(DeviceProperty.DP_ButtonsEnabled));
            Assert.Equal(400, Get(DeviceProperty.DP_DoubleClickSpeed));
            Assert.Equal(400, Configuration.GetDoubleClickTime());
            Assert.Single(SYNCOMLib.SynAPIClass.PersistedStates);
            Assert.Equal(700, Config.GetTouchpadButtonSettings().dDoubleClickSpeed);
        }

        [Fact]
        public void Save_WritesNothingThatDidNotChange()
        {
            TouchpadButton buttons = Config.GetTouchpadButtonSettings();
            // The device changes after the settings were read, so a save that wrote unchanged
            // fields would overwrite the 123.
            Set(DeviceProperty.DP_DoubleClickSpeed, 123);

            Config.SaveTouchpadSettings(buttons, false);

            Assert.Equal(123, Get(DeviceProperty.DP_DoubleClickSpeed));
            // Nothing changed, so nothing is persisted.
            Assert.Empty(SYNCOMLib.SynAPIClass.PersistedStates);
        }

        [Fact]
        public void Defaults_ComeFromTheDeviceDefaults()
        {
            Set(DeviceProperty.DP_LeftButton, 13);
            // Current values differ from the defaults, so the assertions prove that defaults do
            // not read current values.
            Set(DeviceProperty.DP_ButtonsEnabled, 0);

            TouchpadButton defaults = Config.GetDefaultTouchpadButtonSettings();

            Assert.Equal(1, defaults.iLeftButtonAssignment);
            Assert.True(defaults.bButtonsEnabled);
            // 500 comes from the device defaults, not from the 1100-minus-system-time rule that
            // gives 600 for current settings.
            Assert.Equal(500, defaults.dDoubleClickSpeed);
        }

        [Fact]
        public void LeftHanded_SwapsTheOmniModeButtonZonesAndBack()
        {
            TouchpadButton buttons = Config.GetTouchpadButtonSettings();
            buttons.bRightHanded = true;

            // With bRightHanded set, zones 1 and 4 take the swapped coordinates below and reverse
            // scrolling and panning is turned on.
            Config.SaveTouchpadLeftHandedSettings(buttons);

            Assert.Equal(-1, Get(DeviceProperty.DP_Zone1X));
            Assert.Equal(7000, Get(DeviceProperty.DP_Zone1Y));
            Assert.Equal(5500, Get(DeviceProperty.DP_Zone4X));
            Assert.Equal(-1, Get(DeviceProperty.DP_Zone4Y));
            Assert.Equal(1, Get(DeviceProperty.DP_ReverseScrollingPanningEnable));
            Assert.True(Config.GetTouchpadButtonSettings().bRightHanded);

            buttons.bRightHanded = false;
            Config.SaveTouchpadLeftHandedSettings(buttons);

            // Clearing bRightHanded brings back the default zone coordinates and turns reverse
            // scrolling off.
            Assert.Equal(3000, Get(DeviceProperty.DP_Zone1X));
            Assert.Equal(-1, Get(DeviceProperty.DP_Zone1Y));
            Assert.Equal(-1, Get(DeviceProperty.DP_Zone4X));
            Assert.Equal(4500, Get(DeviceProperty.DP_Zone4Y));
            Assert.Equal(0, Get(DeviceProperty.DP_ReverseScrollingPanningEnable));
        }
    }
}
