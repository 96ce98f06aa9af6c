/*
 * Plain settings holder for touchpad scrolling and zoom: on flags, a scroll speed, integer flag
 * words, a zone size and region dimensions, with no logic.
 */
namespace Welberex.ElroLio.Models
{
    public class TouchpadScrollAndZoom
    {
        /// <summary>
        /// Compile-time ratios 2/3 and 4/3, with the narrow one exactly half the wide one; as
        /// consts they are baked into any code that uses them.
        /// </summary>
        public const double ZONE_REGION_NARROW_RATIO = 0.6666666666666666;
        public const double ZONE_REGION_WIDE_RATIO = 1.3333333333333333;
        public bool bInertialScrollingScrollZoomOn { get; set; }
        public bool bScrollAndZoomOn { get; set; }
        public bool bZoomOn { get; set; }
        public bool bCircularScrollingOn { get; set; }
        public double dScrollSpeed { get; set; }
        public int iVerticalScrollingFlags { get; set; }
        public int iSliderZoneConfigFlagsEx { get; set; }
        public ScrollZoneSizeType ZoneSize { get; set; }
        public int iHorizontalScrollRegionHeight { get; set; }
        public int iDefaultVerticalScrollRegionWidth { get; set; }
        public int iDefaultHorizontalScrollRegionHeight { get; set; }
        public int iDefaultLeftSliderRegionWidth { get; set; }
        public int iLeftSliderConfig { get; set; }
    }
}
