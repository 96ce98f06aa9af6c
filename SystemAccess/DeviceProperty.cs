/*
 * Property ids and flag masks that Configuration passes to the touchpad driver. An id whose
 * meaning the driver's SYNCTRLLib enums already hold takes that value; the others have their own
 * ids. Flag members are masks of the bit named beside their uses in Configuration.
 */
using SYNCTRLLib;

namespace Welberex.ElroLio.SystemAccess
{
    public enum DeviceProperty
    {
        DP_Capabilities = SynDeviceProperty.TP_Capabilities,
        DP_PalmDetectConfig = SynDeviceProperty.TP_PalmDetectConfig,
        DP_DoubleClickSpeed = SynDeviceProperty.TP_DoubleClickTime,
        DP_ButtonsEnabled = SynDeviceProperty.TP_EnableButtonActions,
        DP_ApparatusType3 = SynDeviceProperty.TP_ClickPadButtonMode,
        /// <summary>
        /// DP_ShortName comes from SynDeviceStringProperty rather than SynDeviceProperty, so its id
        /// lies in the device-string block that starts at SP_DeviceStringFirst.
        /// </summary>
        DP_ShortName = SynDeviceStringProperty.SP_ShortName,
        DP_2FHorizontalScrollingFlags = SynDeviceProperty.SP_2FHorizontalScrollingFlags,
        DP_2FVerticalScrollingFlags = SynDeviceProperty.SP_2FVerticalScrollingFlags,
        DP_LeftButton = SynDeviceProperty.SP_LeftButtonAction,
        DP_RightButton = SynDeviceProperty.SP_RightButtonAction,
        DP_MiddleButton = SynDeviceProperty.SP_MiddleButtonAction,
        DP_RightButtonEx = SynDeviceProperty.SP_Ex4ButtonAction,
        DP_MiddleButtonSupported = SynDeviceProperty.SP_HasMiddleButton,
        DP_MultiFingerDevice = SynDeviceProperty.SP_IsMultiFingerCapable,
        DP_2FPinchFlags = SynDeviceProperty.SP_PinchFlags,
        DP_ThreeButtonTouchPad = SynDeviceProperty.SP_Is3ButtonEnabled,
        DP_TwoFingerScrollSupported = SynDeviceProperty.SP_IsVScroll,
        DP_DisableTouchpadPointstickWithUSBMouseOn = SynDeviceProperty.SP_DisablePDIfExtPresent,
        DP_XMax = SynDeviceProperty.SP_XHiSensor,
        DP_YMax = SynDeviceProperty.SP_YHiSensor,
        DP_DeviceStatus = SynDeviceProperty.SP_DeviceStatus,
        DP_ConnectionType = SynDeviceProperty.SP_ConnectionType,
        DP_PointerSpeed = SynDeviceProperty.TP_PointerMotionSpeed,
        DP_PointstickSpeed = SynDeviceProperty.PS_PTSSpeed,
        DP_TappingSpeed = SynDeviceProperty.TP_TappingSpeed,
        DP_TouchThreshold = SynDeviceProperty.SP_ZTouchThreshold,
        DP_PalmThreshold = SynDeviceProperty.SP_PalmThreshold,
        DP_2FingerClickAction = SynDeviceProperty.SP_2FingerPressButtonAction,
        DP_MultiFingerTapFlags = SynDeviceProperty.TP_MultiFingerTapFlags,
        DP_DisableNavigationInButtonZone = SynDeviceProperty.SP_DisableNavigationInButtonZone,
        DP_VerticalScrollingFlags = SynDeviceProperty.SP_VerticalScrollingFlags,
        DP_VerticalScrollSpeed = SynDeviceProperty.SP_VerticalScrollSpeed,
        DP_VerticalScrollRegionWidth = SynDeviceProperty.SP_VerticalScrollRegionWidth,
        DP_HorizontalScrollRegionHeight = SynDeviceProperty.SP_HorizontalScrollRegionHeight,
        DP_ChiralScrolling = SynDeviceProperty.SP_ChiralScrolling,

        /// <summary>
        /// Each member after this one is one higher than the one before: DP_2FDistancePerClickX is
        /// 0x20000002, and DP_LeftSliderRegionWidth, thirtieth in the run, is 0x2000001E. Inserting
        /// a member in the middle moves every later id, so new ids belong at the end.
        /// </summary>
        DP_1FGestures = 0x20000001,
        DP_2FDistancePerClickX,
        DP_2FDistancePerClickY,
        DP_2FingerSliderZoneConfigFlagsEx,
        DP_3FingerHorizontalConfig,
        DP_3FingerTwistConfig,
        DP_3FingerVerticalConfig,
        DP_4FingerHorizontalConfig,
        DP_4FingerVerticalConfig,
        DP_ClickpadOmni_3FingerCoastDMutual,
        DP_ClickpadOmni_3FingerCoastEnable,
        DP_ClickpadOmni_3FingerCoastUMutual,
        DP_ClickpadOmni_4FingerCoastDMutual,
        DP_ClickpadOmni_4FingerCoastUMutual,
        DP_DisableGesture,
        DP_FeaturesIcon,
        DP_FlickZoomEnable,
        DP_MultiFinger3FingerClickWeight,
        DP_MultiFingerGestures,
        DP_QuickLaunch,
        DP_ReverseScrollingPanningEnable,
        DP_Zone1X,
        DP_Zone1Y,
        DP_Zone4X,
        DP_Zone4Y,
        DP_ZigzagGesture,
        DP_2FScrollReverse,
        DP_4FingerSwipeLRSupported,
        DP_SliderZoneConfigFlagsEx,
        DP_LeftSliderRegionWidth,
    }

    public enum APIProperty
    {
        SPI_DRIVER_VERSION = SynAPIProperty.SP_DriverVersion,
    }

    public enum DPCapabilities
    {
        fpBit_ClickpadDevice = SynCapabilitiesFlags.TP_Capabilities_ClickPad,
        fpBit_ImagingSensor = SynCapabilitiesFlags.TP_Capabilities_ImagingSensor,
    }

    /// <summary>
    /// The press flag is bit 9 (512) and the four edge zones are bits 13 to 16 (8192 to 65536), so
    /// all five can be ORed together and still tested one by one.
    /// </summary>
    public enum DPMultiFingerGestureFlags
    {
        FLAG_ENABLE_2F_OR_MORE_PRESS = 1 << 9,
        FLAG_ZONE_TOPEDGE = 1 << 13,
        FLAG_ZONE_LEFTEDGE = 1 << 14,
        FLAG_ZONE_RIGHTEDGE = 1 << 15,
        FLAG_ZONE_BOTTOMEDGE = 1 << 16,
    }

    /// <summary>
    /// Bits 0 and 2 match DPVerticalScrollingFlags, so a test of
    /// BIT_ENABLE_NON_DIRECTIONAL_COASTING (4) reads the same in both; bit 25 is 33554432.
    /// </summary>
    public enum DP2FHorizontalScrollingFlags
    {
        BIT_MFHSCROLLING_ENABLE = 1 << 0,
        BIT_ENABLE_NON_DIRECTIONAL_COASTING = 1 << 2,
        BIT_EDGE_CLOSE_MOTION_ENABLE = 1 << 25,
    }

    /// <summary>
    /// FLAG_DEFAULT_CLICK and FLAG_DEFAULT_DRAG are both bit 1 (2), so setting one sets the other
    /// and a test cannot tell them apart; FLAG_ACTIVATE is bit 9 (512).
    /// </summary>
    public enum DP1FGestures
    {
        FLAG_DEFAULT_TAP = 1 << 0,
        FLAG_DEFAULT_CLICK = 1 << 1,
        FLAG_DEFAULT_DRAG = 1 << 1,
        FLAG_DRAGLOCK = 1 << 2,
        FLAG_ACTIVATE = 1 << 9,
    }

    public enum DPDisableGestureFlags
    {
        /// <summary>
        /// FLAG_DISABLEGESTURE is bit 1 (2); bit 0 has no member here.
        /// </summary>
        FLAG_DISABLEGESTURE = 1 << 1,
    }

    public enum DP4FingerVerticalConfig
    {
        FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL = 1 << 0,
    }

    public enum DP4FingerHorizontalConfig
    {
        FLAG_4FINGERHORIZONTALCONFIG_SWIPE = 1 << 0,
    }

    public enum DP3FingerTwistConfig
    {
        FLAG_3FTWIST_ENABLE = 1 << 0,
    }

    /// <summary>
    /// SLIDER_COASTING is bit 0 here, as it is in DPSliderZoneConfigFlagsEx, where bit 1 adds
    /// SLIDER_ZOOM.
    /// </summary>
    public enum DP2FingerSliderZoneConfigFlagsEx
    {
        SLIDER_COASTING = 1 << 0,
    }

    public enum DP2FPinchFlags
    {
        FLAG_2FPINCH_ENABLE = 1 << 0,
    }

    /// <summary>
    /// The two tap counts take separate bits, 1 and 2, so both can be on at once.
    /// </summary>
    public enum DPMultiFingerTapFlags
    {
        FLAG_3FINGER_TAP = 1 << 0,
        FLAG_4FINGER_TAP = 1 << 1,
    }

    public enum DPVerticalScrollingFlags
    {
        BIT_VSCROLLING_ENABLE = 1 << 0,
        BIT_ENABLE_NON_DIRECTIONAL_COASTING = 1 << 2,
    }

    public enum DPSliderZoneConfigFlagsEx
    {
        SLIDER_COASTING = 1 << 0,
        SLIDER_ZOOM = 1 << 1,
    }

    public enum PalmDetect
    {
        PALMDETECT_ENABLE = 1 << 0,
    }

    /// <summary>
    /// These are two whole values, 0 and 1, not bits to combine like the masks above.
    /// </summary>
    public enum USBMouseOn
    {
        USB_MOUSE_DISABLE = 0,
        USB_MOUSE_ENABLE = 1,
    }
}
