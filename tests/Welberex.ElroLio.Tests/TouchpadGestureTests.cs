/*
 * Tests how Configuration maps touchpad gesture settings to flags and values of simulated device
 * properties. Reading derives each switch from its property. Saving writes only changed switches
 * and persists once. Defaults come from device defaults plus machine registry keys. Properties a
 * test does not set keep their device defaults.
 */
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class TouchpadGestureTests : SimulatedMachine
    {
        /// <summary>
        /// A machine key for default plug-in actions; it lies under Software\Welberex, so Dispose
        /// removes it.
        /// </summary>
        const string MachineSynTP = @"Software\Welberex\SynTP\Defaults";

        [Fact]
        public void Read_DerivesEachSwitchFromItsBit()
        {
            // With only the activate bit set, activate reads off because the bit is inverted, and
            // select reads off because tap and click are clear.
            Set(DeviceProperty.DP_1FGestures, (int)DP1FGestures.FLAG_ACTIVATE);
            Set(DeviceProperty.DP_DisableGesture, (int)DPDisableGestureFlags.FLAG_DISABLEGESTURE);
            // A click weight of 0 turns both three-finger swipe switches off.
            Set(DeviceProperty.DP_MultiFinger3FingerClickWeight, 0);
            // With only the edge-close bit set, pan scroll still reads on but inertial pan scroll
            // reads off.
            Set(DeviceProperty.DP_2FHorizontalScrollingFlags, (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE);
            Set(DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx, 0);
            SetMachineValue(MachineSynTP, "3FingerPressPlugInActionId", 36);

            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();

            Assert.False(gestures.b1FSelectEnabled);
            Assert.False(gestures.b1FActivateEnabled);
            Assert.False(gestures.b1FDragEnabled);
            Assert.False(gestures.bGesturesEnabled);
            // Both three-finger swipes need a click weight.
            Assert.False(gestures.b3FingerSwipeUp);
            Assert.False(gestures.b3FingerSwipeDown);
            Assert.True(gestures.bPanScrollEnabled);
            Assert.False(gestures.bInertialPanScrollEnabled);
            Assert.True(gestures.b2FPopupEnabled);
            Assert.True(gestures.bPinchZoomEnabled);
            Assert.True(gestures.bRotateEnabled);
            Assert.True(gestures.b4FingerSwipeUp);
            Assert.True(gestures.b4FingerSwipeLR);
            // 40 is the simulated default distance per click, since this test does not set it.
            Assert.Equal(40, gestures.dPanScrollSpeed);
            // No choice of the user's: the machine default.
            Assert.Equal(36, gestures.iMultiFingerPressAssignment);
        }

        [Fact]
        public void Save_WritesEachChangedSwitchToItsBit()
        {
            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();
            gestures.bGesturesEnabled = false;
            gestures.b1FActivateEnabled = false;
            gestures.b2FPopupEnabled = false;
            gestures.bPinchZoomEnabled = false;
            gestures.bRotateEnabled = false;
            gestures.bPanScrollEnabled = false;
            gestures.bInertialPanScrollEnabled = false;
            gestures.b3FingerSwipeUp = false;
            gestures.b4FingerSwipeDown = false;
            gestures.b4FingerSwipeLR = false;
            gestures.bFlickOn = false;
            gestures.bQuickLaunchOn = true;
            // One speed value is saved to the X and Y distances per click alike.
            gestures.dPanScrollSpeed = 55;

            Config.SaveTouchpadSettings(gestures);

            Assert.Equal(2, Get(DeviceProperty.DP_DisableGesture));
            // Select stays on and activate is off, so the select bits are kept and the inverted
            // activate bit is set.
            Assert.Equal(3 | 1 << 9, Get(DeviceProperty.DP_1FGestures));
            // Pop-menu off clears the press bit and the four-finger switches clear theirs; only
            // the bits of switches left on remain.
            Assert.Equal((1 << 13) | (1 << 14) | (1 << 15) | (1 << 16), Get(DeviceProperty.DP_MultiFingerGestures));
            Assert.Equal(0, Get(DeviceProperty.DP_2FPinchFlags));
            Assert.Equal(0, Get(DeviceProperty.DP_3FingerTwistConfig));
            Assert.Equal(0, Get(DeviceProperty.DP_2FHorizontalScrollingFlags));
            Assert.Equal(0, Get(DeviceProperty.DP_2FVerticalScrollingFlags));
            Assert.Equal(0, Get(DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx));
            Assert.Equal(0, Get(DeviceProperty.DP_ClickpadOmni_3FingerCoastUMutual));
            // Swipe down was not changed, so its coast property keeps 1 while swipe up's becomes
            // 0.
            Assert.Equal(1, Get(DeviceProperty.DP_ClickpadOmni_3FingerCoastDMutual));
            Assert.Equal(0, Get(DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual));
            Assert.Equal(0, Get(DeviceProperty.DP_4FingerHorizontalConfig));
            Assert.Equal(0, Get(DeviceProperty.DP_FlickZoomEnable));
            Assert.Equal(1, Get(DeviceProperty.DP_QuickLaunch));
            Assert.Equal(55, Get(DeviceProperty.DP_2FDistancePerClickX));
            Assert.Equal(55, Get(DeviceProperty.DP_2FDistancePerClickY));
            // Many properties change, yet the state is persisted once.
            Assert.Single(SYNCOMLib.SynAPIClass.PersistedStates);
        }

        [Fact]
        public void Save_OneFingerSelectClearsTapAndClickTogether()
        {
            Set(DeviceProperty.DP_1FGestures, (int)(DP1FGestures.FLAG_DEFAULT_TAP | DP1FGestures.FLAG_DEFAULT_CLICK | DP1FGestures.FLAG_DRAGLOCK));
            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();
            gestures.b1FSelectEnabled = false;

            Config.SaveTouchpadSettings(gestures);

            // Select off clears tap and click together but leaves drag lock set.
            Assert.Equal((int)DP1FGestures.FLAG_DRAGLOCK, Get(DeviceProperty.DP_1FGestures));
            Assert.False(Config.GetTouchpadGestureSettings().b1FSelectEnabled);
        }

        [Fact]
        public void Defaults_ComeFromTheDeviceAndTheMachineKeys()
        {
            Set(DeviceProperty.DP_2FPinchFlags, 0);
            Set(DeviceProperty.DP_1FGestures, 0);
            SetMachineValue(MachineSynTP, "3FingerPressPlugInActionId", 5);
            // The run-app path for the default press action comes from the PlugInConfig defaults
            // key.
            SetMachineValue(@"Software\Welberex\SynTPEnh\PlugInConfig\Defaults", "3FingerPressRunApp", @"C:\app.exe");

            TouchpadGestureSettings defaults = Config.GetDefaultTouchpadGestureSettings();

            Assert.True(defaults.bPinchZoomEnabled);
            Assert.True(defaults.b1FSelectEnabled);
            Assert.Equal(5, defaults.iMultiFingerPressAssignment);
            Assert.Equal(@"C:\app.exe", defaults.sMultiFingerPressExePathString);
            // Reading defaults writes nothing, so the current pinch flags stay 0.
            Assert.False(Config.GetTouchpadGestureSettings().bPinchZoomEnabled);
        }
    }
}
