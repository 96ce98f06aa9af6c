/*
 * Carries touchpad gesture settings as a plain property bag with no logic. Several integers are
 * bit sets laid out by the comments beside them. For example, i2FHorizontalScrollingFlags = 5 sets
 * bits 0 and 2, the top and bottom entries, and Conversion.GetFlagValue(5, 4) reports bit 2 as
 * set. The final multi-finger and edge members match TouchpadMetroUIGestureSettings but have no
 * bottom-edge flag.
 */
using System.Windows;

namespace ValleLor.Models
{
    public class TouchpadGestureSettings
    {
        public bool bGesturesEnabled { get; set; }

        public bool bInertialPanScrollEnabled { get; set; }
        public bool b1FSelectEnabled { get; set; }
        public bool b1FActivateEnabled { get; set; }
        public bool b1FDragEnabled { get; set; }

        public int iGestures { get; set; }

        public bool b2FPopupEnabled { get; set; }
        public bool bPanScrollEnabled { get; set; }
        public bool bPinchZoomEnabled { get; set; }
        public bool bRotateEnabled { get; set; }
        /// <summary>
        /// Integer code paired with the executable path on the next line; neither is checked here.
        /// </summary>
        public int iMultiFingerPressAssignment { get; set; }
        public string sMultiFingerPressExePathString { get; set; } // Store path of an executable file
        public bool bFlickOn { get; set; }
        public bool bQuickLaunchOn { get; set; }

        /// <summary>
        /// Stored as a double with no range enforced by the class.
        /// </summary>
        public double dPanScrollSpeed { get; set; }

        // bit 0 - top, 1 - middle, 2 - bottom; 
        public int i2FHorizontalScrollingFlags { get; set; } 
        
        // bit 0 - right, 1 - middle, 2 - left; 
        public int i2FVerticalScrollingFlags { get; set; }
        
        // bit 0 - top left, 1 - top middle, 2 - top right, 3 - bottom left, 4 - bottom middle, 5 - bottom right
        public int i2FingerSliderZoneConfigFlagsEx { get; set; }

        // Store 1F_X_ORIENT and 1F_Y_ORIENT in hex representation.
        public int iPinchFlags { get; set; }

        // Store DISABLE_GESTURE in decimal representation.
        public int iDisableGesture { get; set; }

        // Store ROTATION_HOTZONE_TYPE in hex representation.
        public int iTwistConfig { get; set; }

        // bit 25-32 - enable 4F VSWIPE_UP, 17-24 - enable 4F VSWIPE_DOWN, 9-16 - UP config, 0-7 - DOWN config
        public int i4FingerVerticalConfig { get; set; }

        // bit 25-32 - enable 4F HSWIPE_LEFT, 17-24 - enable 4F HSWIPE_RIGHT, 9-16 - LEFT config, 0-7 - RIGHT config
        public int i4FingerHorizontalConfig { get; set; }

        /// <summary>
        /// These booleans sit beside the packed 4-finger integers above; nothing in the class keeps
        /// the two forms in step.
        /// </summary>
        public bool b4FingerSwipeUp { get; set; }
        public bool b4FingerSwipeDown { get; set; }

        public int i3FingerVerticalConfig { get; set; }

        public int i3FingerHorizontalConfig { get; set; }

        public int i3FingerHorizontalGesture { get; set; }
        public bool b4FingerSwipeLR { get; set; }
        public bool b3FingerSwipeUp { get; set; }
        public bool b3FingerSwipeDown { get; set; }
        public bool b3FingerSwipeLR { get; set; }

        public int iMultiFingerGesture { get; set; }
        public bool bLeftEdgeSwipeOn { get; set; }
        public bool bRightEdgeSwipeOn { get; set; }
        public bool bTopEdgeSwipeOn { get; set; }
    }
}
