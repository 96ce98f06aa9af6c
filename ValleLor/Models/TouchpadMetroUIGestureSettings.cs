/*
 * Mutable gesture flags the view model edits in place; its top-edge switch sets the top and bottom
 * flags together.
 */
namespace ValleLor.Models
{
    public class TouchpadMetroUIGestureSettings
    {
        public bool bLeftEdgeSwipeOn { get; set; }
        public bool bRightEdgeSwipeOn { get; set; }
        public bool bTopEdgeSwipeOn { get; set; }
        public bool bBottomEdgeSwipeOn { get; set; }

        public int iMultiFingerGesture { get; set; }
    }
}
