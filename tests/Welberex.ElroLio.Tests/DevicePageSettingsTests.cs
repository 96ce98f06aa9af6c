/*
 * Runs the Configuration members behind the device pages against the simulated touchpad and
 * pointstick. Each test reads settings, changes fields and saves them. It then checks the device
 * properties through Get, and the stored values through GetUserValue. The pointstick is addressed
 * with PointstickHandle. Machine options are set with SetMachineValue before the queries that read
 * them.
 */
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    /// <summary>
    /// The members of Configuration that the device pages call.
    /// </summary>
    public class DevicePageSettingsTests : SimulatedMachine
    {
        [Fact]
        public void Sensitivity_ReadsWhatTheDeviceHolds()
        {
            // Tap plus drag lock in DP_1FGestures, with palm detection off, so the tap, drag-lock
            // and touch-guard fields differ from what the stub defaults would give.
            Set(DeviceProperty.DP_1FGestures, (int)(DP1FGestures.FLAG_DEFAULT_TAP | DP1FGestures.FLAG_DRAGLOCK));
            Set(DeviceProperty.DP_PalmDetectConfig, 0);

            TouchpadSensitivity sensitivity = Config.GetTouchpadSensitivitySettings();

            Assert.True(sensitivity.bTouchpadEnable);
            // These three come straight from the stub defaults 50, 40 and 5.
            Assert.Equal(50, sensitivity.dPointerSpeed);
            Assert.Equal(40, sensitivity.dTouchPressure);
            Assert.Equal(5, sensitivity.dTouchGuard);
            Assert.False(sensitivity.bTouchGuardTurnOn);
            Assert.True(sensitivity.bTapToClick);
            Assert.True(sensitivity.bDragLock);
            // A tapping time of 180 ms shows as 550 - 180.
            Assert.Equal(370, sensitivity.dTappingSpeed);
            Assert.False(sensitivity.bZigzagGesture);
            // The read also leaves its result in CurrentTouchpadSensitivity.
            Assert.True(Config.CurrentTouchpadSensitivity.bTouchpadEnable);
        }

        [Fact]
        public void Sensitivity_SaveWritesChangedFieldsAndLeavesTheOthers()
        {
            TouchpadSensitivity sensitivity = Config.GetTouchpadSensitivitySettings();
            // The device's touch threshold changes after the read while the model still holds 40.
            // The save writes only changed fields, so 77 stays in place.
            Set(DeviceProperty.DP_TouchThreshold, 77);
            sensitivity.bTouchpadEnable = false;
            sensitivity.dPointerSpeed = 80;
            sensitivity.dTouchGuard = 9;
            sensitivity.bTouchGuardTurnOn = false;
            sensitivity.bTapToClick = false;
            sensitivity.bDragLock = true;
            sensitivity.dTappingSpeed = 450;
            sensitivity.bZigzagGesture = true;

            Config.SaveTouchpadSettings(sensitivity);

            // bTouchpadEnable false writes 0 to DP_DeviceStatus, which IsDeviceStatusOn then
            // reports.
            Assert.Equal(0, Get(DeviceProperty.DP_DeviceStatus));
            Assert.False(Config.IsDeviceStatusOn());
            Assert.Equal(80, Get(DeviceProperty.DP_PointerSpeed));
            Assert.Equal(77, Get(DeviceProperty.DP_TouchThreshold));
            Assert.Equal(9, Get(DeviceProperty.DP_PalmThreshold));
            // Touch guard off drops PALMDETECT_ENABLE, the only bit of the default.
            Assert.Equal(0, Get(DeviceProperty.DP_PalmDetectConfig));
            // From the default TAP | CLICK | DRAG: tap off also takes DRAG away, CLICK stays and
            // DRAGLOCK is added.
            Assert.Equal((int)(DP1FGestures.FLAG_DEFAULT_CLICK | DP1FGestures.FLAG_DRAGLOCK), Get(DeviceProperty.DP_1FGestures));
            // A shown 450 becomes 550 - 450 = 100 ms.
            Assert.Equal(100, Get(DeviceProperty.DP_TappingSpeed));
            Assert.Equal(1, Get(DeviceProperty.DP_ZigzagGesture));
            // The whole save makes a single PersistState call.
            Assert.Single(SYNCOMLib.SynAPIClass.PersistedStates);
        }

        [Fact]
        public void Sensitivity_DefaultsComeFromTheDeviceDefaults()
        {
            // Current values are changed, yet the defaults still give 50 and enabled, since they
            // come from the Defaults table.
            Set(DeviceProperty.DP_PointerSpeed, 3);
            Set(DeviceProperty.DP_DeviceStatus, 0);

            TouchpadSensitivity defaults = Config.GetDefaultTouchpadSensitivitySettings();

            Assert.Equal(50, defaults.dPointerSpeed);
            Assert.True(defaults.bTouchpadEnable);
            Assert.True(defaults.bTouchGuardTurnOn);
            // 370 is 550 - 180, the default tapping time.
            Assert.Equal(370, defaults.dTappingSpeed);
        }

        [Fact]
        public void Buttons_SaveWritesAssignmentsRunAppPathsAndSwitches()
        {
            TouchpadButton buttons = Config.GetTouchpadButtonSettings();
            // The default DP_2FingerClickAction of ShortcutMenu reads as the shortcut switch on.
            Assert.True(buttons.bTwoFingerClickShortcut);
            Assert.False(buttons.bDisableNavigationInButtonZoneOn);

            buttons.iLeftButtonAssignment = (int)ClickActionType.DoubleClick;
            buttons.iRightButtonAssignment = (int)ClickActionType.Run;
            buttons.sRightButtonExePath = @"C:\tools\calc.exe";
            buttons.bThreeButtonTouchpad = true;
            buttons.bTwoFingerClickShortcut = false;
            buttons.bDisableNavigationInButtonZoneOn = true;
            Config.SaveTouchpadSettings(buttons);

            Assert.Equal((int)ClickActionType.DoubleClick, Get(DeviceProperty.DP_LeftButton));
            // An omni-mode clickpad keeps its right button in the extended property and name.
            Assert.Equal((int)ClickActionType.Run, Get(DeviceProperty.DP_RightButtonEx));
            // The right button's run path is stored under ExButton4RunApp in PlugInConfig. The
            // left button, given DoubleClick, gets no run path.
            Assert.Equal(@"C:\tools\calc.exe", GetUserValue(PlugInConfig, "ExButton4RunApp"));
            Assert.Null(GetUserValue(PlugInConfig, "LeftButtonRunApp"));
            // Turning on the three-button switch keeps the middle-button assignment at its default
            // 4.
            Assert.Equal(4, Get(DeviceProperty.DP_MiddleButton));
            Assert.Equal(1, Get(DeviceProperty.DP_ThreeButtonTouchPad));
            // The shortcut switch off writes DoNothing as the two-finger click action.
            Assert.Equal((int)ClickActionType.DoNothing, Get(DeviceProperty.DP_2FingerClickAction));
            Assert.Equal(1, Get(DeviceProperty.DP_DisableNavigationInButtonZone));

            // A fresh read finds the stored path and the shortcut off again.
            TouchpadButton read = Config.GetTouchpadButtonSettings();
            Assert.Equal(@"C:\tools\calc.exe", read.sRightButtonExePath);
            Assert.False(read.bTwoFingerClickShortcut);
        }

        [Fact]
        public void Buttons_SaveLeavesTheTapsAsTheGestureSaveWroteThem()
        {
            TouchpadButton buttons = Config.GetTouchpadButtonSettings();
            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();
            gestures.b4FingerTap = false;
            Config.SaveTouchpadSettings(gestures);

            // Cancel on the buttons page reads the settings again; the page's model is the old one.
            Config.GetTouchpadButtonSettings();
            buttons.bDisableNavigationInButtonZoneOn = true;
            Config.SaveTouchpadSettings(buttons);

            // The gesture save cleared the four-finger tap. The later buttons save is made with
            // the stale model after the re-read and must not put that tap back, so only
            // FLAG_3FINGER_TAP is left.
            Assert.Equal((int)DPMultiFingerTapFlags.FLAG_3FINGER_TAP, Get(DeviceProperty.DP_MultiFingerTapFlags));
        }

        [Fact]
        public void Gestures_SaveWritesEdgesTapsScrollDirectionAndThreeFingerPress()
        {
            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();
            Assert.True(gestures.bTopEdgeSwipeOn && gestures.bLeftEdgeSwipeOn && gestures.bRightEdgeSwipeOn);
            Assert.True(gestures.b3FingerTap && gestures.b4FingerTap && gestures.b4FingerSwipeLREnabled);
            // The pages show the box "Reverse scrolling direction" as !b2FScrollReversed: unticked on a pad that scrolls normally.
            Assert.True(gestures.b2FScrollReversed);

            gestures.bTopEdgeSwipeOn = false;
            gestures.bRightEdgeSwipeOn = false;
            gestures.b2FScrollReversed = false;
            gestures.b4FingerTap = false;
            gestures.iMultiFingerPressAssignment = (int)LaunchActionType.Run;
            gestures.sMultiFingerPressExePathString = @"C:\app.exe";
            Config.SaveTouchpadSettings(gestures);

            // Clearing top and right leaves two of the five default flags, as the top switch takes
            // the bottom edge with it.
            Assert.Equal((1 << 9) | (1 << 14), Get(DeviceProperty.DP_MultiFingerGestures));
            // b2FScrollReversed false is written as 1: the field and DP_2FScrollReverse are
            // inverses, as the default 0 reading true shows.
            Assert.Equal(1, Get(DeviceProperty.DP_2FScrollReverse));
            Assert.Equal((int)DPMultiFingerTapFlags.FLAG_3FINGER_TAP, Get(DeviceProperty.DP_MultiFingerTapFlags));
            // The press action goes to 3FingerPressPlugInActionId under SynTP, and its path to
            // 3FingerPressRunApp under PlugInConfig.
            Assert.Equal((int)LaunchActionType.Run, GetUserValue(SynTP, "3FingerPressPlugInActionId"));
            Assert.Equal(@"C:\app.exe", GetUserValue(PlugInConfig, "3FingerPressRunApp"));

            TouchpadGestureSettings read = Config.GetTouchpadGestureSettings();
            Assert.Equal((int)LaunchActionType.Run, read.iMultiFingerPressAssignment);
            Assert.False(read.bTopEdgeSwipeOn);
            Assert.False(read.b2FScrollReversed);
        }

        [Fact]
        public void Gestures_TheTopSwitchStandsForTopAndBottom()
        {
            Set(DeviceProperty.DP_MultiFingerGestures, 1 << 13);
            TouchpadGestureSettings gestures = Config.GetTouchpadGestureSettings();
            // Only 1 << 13 is set, so the top switch reads off.
            Assert.False(gestures.bTopEdgeSwipeOn);

            gestures.bTopEdgeSwipeOn = true;
            Config.SaveTouchpadSettings(gestures);

            // Turning it on adds 1 << 16 and keeps 1 << 13.
            Assert.Equal((1 << 13) | (1 << 16), Get(DeviceProperty.DP_MultiFingerGestures));
        }

        [Theory]
        [InlineData(400, ScrollZoneSizeType.Narrow)]
        [InlineData(620, ScrollZoneSizeType.Normal)]
        [InlineData(800, ScrollZoneSizeType.Wide)]
        public void ScrollAndZoom_ZoneSizeComesFromTheWidthAgainstItsDefault(int width, ScrollZoneSizeType size)
        {
            // Against the default width of 600, 400 gives Narrow, 620 is still Normal and 800
            // gives Wide.
            Set(DeviceProperty.DP_VerticalScrollRegionWidth, width);

            Assert.Equal(size, Config.GetTouchpadScrollAndZoom().ZoneSize);
        }

        [Fact]
        public void ScrollAndZoom_ReadSaveAndDefaults()
        {
            TouchpadScrollAndZoom scroll = Config.GetTouchpadScrollAndZoom();
            // Read from the defaults: the scrolling and coasting bits of
            // DP_VerticalScrollingFlags, SLIDER_ZOOM, chiral scrolling 0 and speed 40.
            Assert.True(scroll.bScrollAndZoomOn && scroll.bInertialScrollingScrollZoomOn && scroll.bZoomOn);
            Assert.False(scroll.bCircularScrollingOn);
            Assert.Equal(40, scroll.dScrollSpeed);

            scroll.bScrollAndZoomOn = false;
            scroll.bInertialScrollingScrollZoomOn = false;
            scroll.bCircularScrollingOn = true;
            scroll.dScrollSpeed = 60;
            scroll.ZoneSize = ScrollZoneSizeType.Wide;
            Config.SaveTouchpadSettings(scroll);

            // Scroll and inertia off clear both vertical flags; inertia off also clears
            // SLIDER_COASTING, leaving SLIDER_ZOOM.
            Assert.Equal(0, Get(DeviceProperty.DP_VerticalScrollingFlags));
            Assert.Equal((int)DPSliderZoneConfigFlagsEx.SLIDER_ZOOM, Get(DeviceProperty.DP_SliderZoneConfigFlagsEx));
            Assert.Equal(1, Get(DeviceProperty.DP_ChiralScrolling));
            Assert.Equal(60, Get(DeviceProperty.DP_VerticalScrollSpeed));
            // Wide writes 800 for both widths, whose default is 600, and 600 for the height, whose
            // default is 450.
            Assert.Equal(800, Get(DeviceProperty.DP_VerticalScrollRegionWidth));
            Assert.Equal(600, Get(DeviceProperty.DP_HorizontalScrollRegionHeight));
            Assert.Equal(800, Get(DeviceProperty.DP_LeftSliderRegionWidth));

            TouchpadScrollAndZoom defaults = Config.GetDefaultTouchpadScrollAndZoom();
            Assert.True(defaults.bScrollAndZoomOn);
            // The defaults are read from the Defaults table, even after the save above.
            Assert.Equal(ScrollZoneSizeType.Normal, defaults.ZoneSize);
            Assert.Equal(450, defaults.iDefaultHorizontalScrollRegionHeight);
        }

        [Fact]
        public void Pointstick_IsFoundAndItsSettingsRoundTrip()
        {
            // FindDevice finds the stub's PS/2 pointstick, whose DP_MiddleButtonSupported is 1.
            Assert.True(Config.HasPointstick());
            Assert.True(Config.GetHasPointstickMiddleButton());

            PointstickSensitivity sensitivity = Config.GetPointstickSensitivitySettings();
            Assert.True(sensitivity.bPointstickOn && sensitivity.bTapToClick);
            sensitivity.bTapToClick = false;
            sensitivity.dPointerSpeed = 70;
            Config.SavePointstickSettings(sensitivity);
            // The pointstick's DP_1FGestures held only FLAG_DEFAULT_TAP, so tap off writes 0; its
            // speed goes to DP_PointstickSpeed.
            Assert.Equal(0, Get(DeviceProperty.DP_1FGestures, PointstickHandle));
            Assert.Equal(70, Get(DeviceProperty.DP_PointstickSpeed, PointstickHandle));
            // The touchpad is left alone.
            Assert.Equal(3, Get(DeviceProperty.DP_1FGestures));

            PointstickButton buttons = Config.GetPointstickButtonSettings();
            Assert.True(buttons.bThreeButtonPointstick);
            buttons.iMiddleButtonAssignment = (int)ClickActionType.Run;
            buttons.sMiddleButtonExePath = @"C:\stick.exe";
            buttons.bButtonsOn = false;
            Config.SavePointstickSettings(buttons);
            Assert.Equal((int)ClickActionType.Run, Get(DeviceProperty.DP_MiddleButton, PointstickHandle));
            Assert.Equal(0, Get(DeviceProperty.DP_ButtonsEnabled, PointstickHandle));
            // The pointstick's run path goes under PlugInConfig\StickPS2 rather than the
            // touchpad's PlugInConfig.
            Assert.Equal(@"C:\stick.exe", GetUserValue(@"Software\Welberex\SynTPEnh\PlugInConfig\StickPS2", "MiddleButtonRunApp"));
            Assert.Equal(@"C:\stick.exe", Config.GetPointstickButtonSettings().sMiddleButtonExePath);
            // Pointstick defaults come from its Defaults table: left button 1 and tap on.
            Assert.Equal(1, Config.GetDefaultPointstickButtonSettings().iLeftButtonAssignment);
            Assert.True(Config.GetDefaultPointstickSensitivitySettings().bTapToClick);
        }

        [Fact]
        public void Queries_AnswerFromTheDeviceAndTheMachineOptions()
        {
            Assert.True(Config.IsDeviceStatusOn());
            Assert.False(Config.IsImageSensor());
            // The touchpad is on PS/2, not USB, and is still found.
            Assert.True(Config.IsPS2Device());
            // Win7UI2013 reads false before its machine value is set.
            Assert.False(Config.IsWin7UI2013());

            foreach (string option in new[] { "Win7UI2013", "Win8TouchpadUIWithScrollZoom", "TouchpadUIWithZigzagGesture", "TouchpadUITopEdgeSwipeGesture",
                                              "UIWithDisableNavigationInButtonZoneCheckbox", "CPLNoBlankScreen", "4FLRAlterdTooltip", "eeiStickScrollingFeature" })
            {
                SetMachineValue(@"Software\Welberex\SynTP\Defaults", option, 1);
            }
            // Overwriting CPLNoBlankScreen with 0 after the loop shows that each query reads its
            // own value, with the last write winning.
            SetMachineValue(@"Software\Welberex\SynTP\Defaults", "CPLNoBlankScreen", 0);

            Assert.True(Config.IsWin7UI2013());
            Assert.True(Config.IsWin8TouchpadUIWithScrollZoom());
            Assert.True(Config.IsTouchpadUIWithZigzagGesture());
            Assert.True(Config.IsTouchpadUITopEdgeSwipeGesture());
            Assert.True(Config.IsUIWithDisableNavigationInButtonZoneCheckbox());
            Assert.False(Config.IsCPLNoBlankScreen());
            Assert.True(Config.Is4FLRAlterdTooltip());
            Assert.True(Config.GeteeiStickScrollingFeature());
        }
    }
}
