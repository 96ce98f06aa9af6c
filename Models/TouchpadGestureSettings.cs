/*
 * Plain settings holder for touchpad gestures: on/off flags for one-finger actions, scrolling,
 * pinch, rotate, flick, edge swipes and three- and four-finger swipes and taps, integer
 * configuration or flag words, a pan-scroll speed and a multi-finger press executable path. It has
 * no methods, defaults or checks, so every value is what the last writer set; until then bools are
 * false, ints and doubles are zero and the string is null.
 */
using System.Windows;

namespace Welberex.ElroLio.Models
{
    public class TouchpadGestureSettings
    {
        /// <summary>
        /// Unlike every other member this is a public field, not an auto-property, so it is read
        /// and written directly, and anything that looks only at properties, such as WPF data
        /// binding, does not see it.
        /// </summary>
        public bool bInertialPanScrollEnabled;
        public bool bGesturesEnabled { get; set; }
        public bool b1FSelectEnabled { get; set; }
        public bool b1FActivateEnabled { get; set; }
        public bool b1FDragEnabled { get; set; }
        public int iGestures { get; set; }
        public bool bPanScrollEnabled { get; set; }
        public bool bPinchZoomEnabled { get; set; }
        public bool bRotateEnabled { get; set; }
        public int  iMultiFingerPressAssignment { get; set; }
        public string sMultiFingerPressExePathString { get; set;}
        public bool bFlickOn { get; set; }
        public bool bQuickLaunchOn { get; set; }
        public double dPanScrollSpeed { get; set; }
        public int   i2FHorizontalScrollingFlags { get; set; }
        public int i2FVerticalScrollingFlags { get; set; }
        public int i2FingerSliderZoneConfigFlagsEx { get; set; }
        public int iPinchFlags { get; set; }
        public int iDisableGesture { get; set; }
        public int iTwistConfig { get; set; }
        public int i4FingerVerticalConfig { get; set; }
        public int i4FingerHorizontalConfig { get; set; }
        public bool b4FingerSwipeUp { get; set; }
        public bool b4FingerSwipeDown { get; set; }
        public int i3FingerVerticalConfig { get; set; }
        public int i3FingerHorizontalConfig { get; set; }
        public int i3FingerHorizontalGesture { get; set; }
        public bool b4FingerSwipeLR { get; set; }
        public bool b3FingerSwipeUp { get; set; }
        public bool b3FingerSwipeDown { get; set; }
        public bool b3FingerSwipeLR { get; set; }
        public bool b3FingerTap { get; set; }
        public bool b4FingerTap { get; set; }
        public bool b4FingerSwipeLREnabled { get; set; }
        public bool b2FScrollReversed { get; set; }
        public bool bLeftEdgeSwipeOn { get; set; }
        public bool bRightEdgeSwipeOn { get; set; }
        public bool bTopEdgeSwipeOn { get; set; }
        public int iMultiFingerGesture { get; set; }
        public int iMultiFingerTapFlags { get; set; }
        public bool b2FPopupEnabled { get; set; }
        public bool bNoBlankScreen { get; set; }
    }
}
