/*
 * The gesture and edge-swipe pages of the main window, through their view models as MainWindow
 * joins them: Apply saves the page's settings through Configuration, Default refreshes the page
 * from the device defaults.
 */
using ValleLor;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class GesturePagesTests : SimulatedMachine
    {
        /// <summary>
        /// The four edge-zone bits of DP_MultiFingerGestures; the simulated default also holds
        /// Press, as the edge-page tests show.
        /// </summary>
        const int AllEdges = (int)(DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE);
        const int Press = (int)DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS;
        /// <summary>
        /// Select spans both the tap and the click bit, so the select switch is saved into both
        /// together.
        /// </summary>
        const int Select = (int)(DP1FGestures.FLAG_DEFAULT_TAP | DP1FGestures.FLAG_DEFAULT_CLICK);

        /// <summary>
        /// Each overload saves the page's TouchpadViewSettings through Configuration, as the page's
        /// Apply does, so tests can read the resulting bits back from the device.
        /// </summary>
        static void Apply(GestureViewModel page)
        {
            Config.SaveTouchpadSettings(page.TouchpadViewSettings, true);
        }

        static void Apply(MetroUIGestureViewModel page)
        {
            Config.SaveTouchpadSettings(page.TouchpadViewSettings, true);
        }

        [Fact]
        public void GesturePage_ShowsWhatTheDeviceHolds()
        {
            Set(DeviceProperty.DP_1FGestures, Select | (int)DP1FGestures.FLAG_ACTIVATE);
            // A twist config of 0 turns the rotate switch off, while zoom comes from other
            // properties and stays on.
            Set(DeviceProperty.DP_3FingerTwistConfig, 0);

            var page = new GestureViewModel();

            Assert.True(page.Is1FSelectOn);
            // The activate bit reads inverted: set in the device means the switch is off.
            Assert.False(page.Is1FActivateOn);
            Assert.False(page.Is2FRotateOn);
            Assert.True(page.Is2FZoomOn);
        }

        [Fact]
        public void GesturePage_ApplySavesTheChangedSwitchesToTheDevice()
        {
            var page = new GestureViewModel();
            page.Is1FActivateOn = false;
            // The pop-menu switch maps to the Press bit of DP_MultiFingerGestures, not to an edge
            // bit.
            page.Is2FShowPopMenuOn = false;

            Apply(page);

            // Turning activate off sets its bit, the reverse of the other switches.
            Assert.Equal(Select | (int)DP1FGestures.FLAG_ACTIVATE, Get(DeviceProperty.DP_1FGestures));
            // Pop-menu off clears Press from the default Press plus AllEdges and leaves the four
            // edge bits.
            Assert.Equal(AllEdges, Get(DeviceProperty.DP_MultiFingerGestures));
            // One Apply persists the device state exactly once, however many properties it wrote.
            Assert.Single(SYNCOMLib.SynAPIClass.PersistedStates);
        }

        [Fact]
        public void GesturePage_DefaultBringsBackTheDeviceDefaults()
        {
            Set(DeviceProperty.DP_1FGestures, (int)DP1FGestures.FLAG_ACTIVATE);
            Set(DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable, 0);
            var page = new GestureViewModel();

            // Default only reloads the page from the device defaults; nothing reaches the device
            // until Apply.
            page.RefreshGestureSettings(Config.GetDefaultTouchpadGestureSettings());
            Assert.True(page.Is1FSelectOn && page.Is1FActivateOn && page.Is3FFlickLROn);
            Apply(page);

            // Activate is on again, so its bit is cleared and only the select bits remain.
            Assert.Equal(Select, Get(DeviceProperty.DP_1FGestures));
            // The three-finger left-right flick switch is saved to the three-finger coast
            // property.
            Assert.Equal(1, Get(DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable));
        }

        [Fact]
        public void GesturePage_RefreshedOnSelectionKeepsWhatAnotherPageSavedSince()
        {
            var page = new GestureViewModel();
            var sensitivity = Config.GetTouchpadSensitivitySettings();
            sensitivity.bDragLock = true;
            // Another page changes DP_1FGestures after this page was built, so the page's first
            // reading is stale.
            Config.SaveTouchpadSettings(sensitivity);

            // MainWindow refreshes a selected tab from the device.
            page.RefreshGestureSettings(Config.GetTouchpadGestureSettings());
            page.Is1FActivateOn = false;
            Apply(page);

            // The drag-lock bit saved by the sensitivity page survives because the page was
            // refreshed before this Apply.
            Assert.Equal(Select | (int)(DP1FGestures.FLAG_ACTIVATE | DP1FGestures.FLAG_DRAGLOCK), Get(DeviceProperty.DP_1FGestures));
        }

        [Fact]
        public void EdgePage_ShowsWhatTheDeviceHolds()
        {
            // Only the left edge is cleared, so only the left switch reads off.
            Set(DeviceProperty.DP_MultiFingerGestures, AllEdges & ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE);

            var page = new MetroUIGestureViewModel();

            Assert.False(page.IsLeftEdgeSwipeOn);
            Assert.True(page.IsRightEdgeSwipeOn);
            Assert.True(page.IsTopEdgeSwipeOn);
        }

        [Fact]
        public void EdgePage_TopSwitchReadsOnOnlyWithTheBottomEdgeAndTurnsBothOn()
        {
            Set(DeviceProperty.DP_MultiFingerGestures, AllEdges & ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE);
            var page = new MetroUIGestureViewModel();
            // The top switch covers the top and bottom edges, so with bottom missing it reads off
            // although the top bit is set.
            Assert.False(page.IsTopEdgeSwipeOn);

            page.IsTopEdgeSwipeOn = true;
            Apply(page);

            // Switching top on sets the bottom bit too, giving all four edges.
            Assert.Equal(AllEdges, Get(DeviceProperty.DP_MultiFingerGestures));
        }

        [Fact]
        public void EdgePage_ApplySavesTheTopSwitchToTopAndBottom()
        {
            var page = new MetroUIGestureViewModel();
            page.IsTopEdgeSwipeOn = false;

            Apply(page);

            // Top off clears the top and bottom bits; Press and the side edges stay set.
            Assert.Equal(Press | (int)(DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE), Get(DeviceProperty.DP_MultiFingerGestures));
            Assert.Single(SYNCOMLib.SynAPIClass.PersistedStates);
        }

        [Fact]
        public void EdgePage_DefaultBringsBackTheDeviceDefaults()
        {
            // The device holds Press alone, so none of the edge switches reads on before Default.
            Set(DeviceProperty.DP_MultiFingerGestures, Press);
            var page = new MetroUIGestureViewModel();

            page.RefreshGestureSettings(Config.GetDefaultTouchpadMetroUIGestureSettings());
            Assert.True(page.IsTopEdgeSwipeOn && page.IsLeftEdgeSwipeOn && page.IsRightEdgeSwipeOn);
            Apply(page);

            // Applying the defaults adds every edge bit and keeps Press, which is not an edge-page
            // switch.
            Assert.Equal(Press | AllEdges, Get(DeviceProperty.DP_MultiFingerGestures));
        }
    }
}
