/*
 * STAND-IN for the touchpad driver's SynCOM library (a device; the real library comes with the
 * driver and is not rebuilt here). It simulates one machine, shared by every instance as a driver
 * is: a PS/2 touchpad and a PS/2 pointstick, each with a handle, a connection and device type, and
 * a property table that starts from the device's defaults. Only the members Configuration calls
 * are here; PersistState and SetZoneAction record what they are given.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SYNCTRLLib;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;

namespace SYNCOMLib
{
    /// <summary>
    /// The device object that SynAPIClass.CreateDevice binds to a handle.
    /// </summary>
    public interface SynDevice
    {
    }

    public class SynAPIClass
    {
        /// <summary>
        /// The state flags of every PersistState call, oldest first.
        /// </summary>
        internal static readonly List<int> PersistedStates = new List<int>();

        /// <summary>
        /// Initialize does nothing in this stub, so no call here depends on it having run.
        /// </summary>
        public void Initialize()
        {
        }

        public void FindDevice(int iConnectionType, int iDeviceType, ref int iHandle)
        {
            iHandle = -1;
            foreach (SimulatedDevice device in SimulatedDevice.All)
            {
                if ((iConnectionType == 0 || iConnectionType == device.ConnectionType)
                    && (iDeviceType == 0 || iDeviceType == device.DeviceType))
                {
                    iHandle = device.Handle;
                    return;
                }
            }
        }

        public void CreateDevice(int iHandle, ref SynDevice device)
        {
            ((SynDeviceClass)device).Select(iHandle);
        }

        /// <summary>
        /// Here PersistState saves nothing: it only records the flags in PersistedStates for the
        /// tests to count.
        /// </summary>
        public void PersistState(int iStateFlags)
        {
            PersistedStates.Add(iStateFlags);
        }

        public void GetProperty(int iProperty, ref int iValue)
        {
            if (iProperty != (int)SynAPIProperty.SP_DriverVersion)
            {
                throw new COMException("Property not supported", unchecked((int)0x80070057));
            }
            iValue = SimulatedDevice.DriverVersion;
        }
    }

    public class SynDeviceClass : SynDevice
    {
        private SimulatedDevice m_device;

        public void Select(int iHandle)
        {
            m_device = SimulatedDevice.Find(iHandle);
        }

        public void GetProperty(int iProperty, ref int iValue)
        {
            iValue = Table(m_device.Current, iProperty);
        }

        public void GetBooleanProperty(int iProperty, ref int iValue)
        {
            iValue = Table(m_device.Current, iProperty) != 0 ? 1 : 0;
        }

        public void GetPropertyDefault(int iProperty, ref int iValue)
        {
            iValue = Table(m_device.Defaults, iProperty);
        }

        public void SetProperty(int iProperty, int iValue)
        {
            Table(m_device.Current, iProperty);
            m_device.Current[iProperty] = iValue;
        }

        public void SetZoneAction(uint iZone, int iAction, string sPlugInName)
        {
            Selected().ZoneActions[iZone] = new KeyValuePair<int, string>(iAction, sPlugInName);
        }

        private SimulatedDevice Selected()
        {
            if (m_device == null)
            {
                throw new COMException("No device selected", unchecked((int)0x80004005));
            }
            return m_device;
        }

        private int Table(Dictionary<int, int> table, int iProperty)
        {
            Selected();
            int iValue;
            if (!table.TryGetValue(iProperty, out iValue))
            {
                throw new COMException("Property not supported", unchecked((int)0x80070057));
            }
            return iValue;
        }
    }

    /// <summary>
    /// One device of the simulated machine.
    /// </summary>
    internal class SimulatedDevice
    {
        internal const int DriverVersion = 0x13020005;

        internal static readonly List<SimulatedDevice> All = new List<SimulatedDevice>
        {
            new SimulatedDevice(1, SynConnectionType.SE_ConnectionPS2, SynDeviceType.SE_DeviceTouchPad, new Dictionary<DeviceProperty, int>
            {
                // A multi-finger clickpad in omni mode, 6000 x 4000, left and right button zones
                // along the bottom edge.
                { DeviceProperty.DP_Capabilities, (int)(SynCapabilitiesFlags.TP_Capabilities_ClickPad | SynCapabilitiesFlags.TP_Capabilities_MultiFinger | SynCapabilitiesFlags.TP_Capabilities_VScroll) },
                { DeviceProperty.DP_ApparatusType3, (int)SynClickPadButtonMode.TP_ClickPad_OmniMode },
                { DeviceProperty.DP_XMax, 6000 },
                { DeviceProperty.DP_YMax, 4000 },
                { DeviceProperty.DP_Zone1X, 3000 },
                { DeviceProperty.DP_Zone1Y, -1 },
                { DeviceProperty.DP_Zone4X, -1 },
                { DeviceProperty.DP_Zone4Y, 4500 },
                { DeviceProperty.DP_FeaturesIcon, 17 },
                { DeviceProperty.DP_ButtonsEnabled, 1 },
                { DeviceProperty.DP_ThreeButtonTouchPad, 0 },
                { DeviceProperty.DP_MiddleButtonSupported, 0 },
                { DeviceProperty.DP_TwoFingerScrollSupported, 1 },
                { DeviceProperty.DP_MultiFingerDevice, 1 },
                { DeviceProperty.DP_DoubleClickSpeed, 500 },
                { DeviceProperty.DP_LeftButton, 1 },
                { DeviceProperty.DP_RightButton, 2 },
                { DeviceProperty.DP_RightButtonEx, 2 },
                { DeviceProperty.DP_MiddleButton, 4 },
                { DeviceProperty.DP_ReverseScrollingPanningEnable, 0 },
                { DeviceProperty.DP_PalmDetectConfig, (int)PalmDetect.PALMDETECT_ENABLE },
                { DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn, (int)USBMouseOn.USB_MOUSE_DISABLE },
                { DeviceProperty.DP_1FGestures, (int)(DP1FGestures.FLAG_DEFAULT_TAP | DP1FGestures.FLAG_DEFAULT_CLICK | DP1FGestures.FLAG_DEFAULT_DRAG) },
                { DeviceProperty.DP_DisableGesture, 0 },
                { DeviceProperty.DP_MultiFingerGestures, (int)(DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS | DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE | DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE) },
                { DeviceProperty.DP_2FHorizontalScrollingFlags, (int)(DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING | DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE) },
                { DeviceProperty.DP_2FVerticalScrollingFlags, (int)(DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING | DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE) },
                { DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx, (int)DP2FingerSliderZoneConfigFlagsEx.SLIDER_COASTING },
                // Two-finger scroll distance per click (pan scroll speed) 10-70.
                { DeviceProperty.DP_2FDistancePerClickX, 40 },
                { DeviceProperty.DP_2FDistancePerClickY, 40 },
                { DeviceProperty.DP_2FPinchFlags, (int)DP2FPinchFlags.FLAG_2FPINCH_ENABLE },
                { DeviceProperty.DP_FlickZoomEnable, 1 },
                { DeviceProperty.DP_QuickLaunch, 0 },
                { DeviceProperty.DP_3FingerTwistConfig, (int)DP3FingerTwistConfig.FLAG_3FTWIST_ENABLE },
                { DeviceProperty.DP_3FingerVerticalConfig, 1 },
                { DeviceProperty.DP_3FingerHorizontalConfig, 1 },
                { DeviceProperty.DP_4FingerVerticalConfig, (int)DP4FingerVerticalConfig.FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL },
                { DeviceProperty.DP_4FingerHorizontalConfig, (int)DP4FingerHorizontalConfig.FLAG_4FINGERHORIZONTALCONFIG_SWIPE },
                { DeviceProperty.DP_MultiFinger3FingerClickWeight, 1 },
                { DeviceProperty.DP_ClickpadOmni_3FingerCoastUMutual, 1 },
                { DeviceProperty.DP_ClickpadOmni_3FingerCoastDMutual, 1 },
                { DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable, 1 },
                { DeviceProperty.DP_ClickpadOmni_4FingerCoastUMutual, 1 },
                { DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual, 1 },
                { DeviceProperty.DP_4FingerSwipeLRSupported, 1 },
                { DeviceProperty.DP_2FScrollReverse, 0 },
                { DeviceProperty.DP_MultiFingerTapFlags, (int)(DPMultiFingerTapFlags.FLAG_3FINGER_TAP | DPMultiFingerTapFlags.FLAG_4FINGER_TAP) },
                { DeviceProperty.DP_2FingerClickAction, (int)ClickActionType.ShortcutMenu },
                { DeviceProperty.DP_DisableNavigationInButtonZone, 0 },
                { DeviceProperty.DP_DeviceStatus, 1 },
                // Speeds and thresholds with their ranges: pointer speed 0-100, touch pressure
                // (touch threshold) 10-100, palm guard level 0-10, tapping time 50-500 ms.
                { DeviceProperty.DP_PointerSpeed, 50 },
                { DeviceProperty.DP_TouchThreshold, 40 },
                { DeviceProperty.DP_PalmThreshold, 5 },
                { DeviceProperty.DP_TappingSpeed, 180 },
                { DeviceProperty.DP_ZigzagGesture, 0 },
                // Scroll zones: the vertical zone along the right edge, the horizontal one along
                // the bottom edge and the zoom slider along the left edge; scroll speed 10-70.
                { DeviceProperty.DP_VerticalScrollingFlags, (int)(DPVerticalScrollingFlags.BIT_VSCROLLING_ENABLE | DPVerticalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING) },
                { DeviceProperty.DP_SliderZoneConfigFlagsEx, (int)(DPSliderZoneConfigFlagsEx.SLIDER_COASTING | DPSliderZoneConfigFlagsEx.SLIDER_ZOOM) },
                { DeviceProperty.DP_ChiralScrolling, 0 },
                { DeviceProperty.DP_VerticalScrollSpeed, 40 },
                { DeviceProperty.DP_VerticalScrollRegionWidth, 600 },
                { DeviceProperty.DP_HorizontalScrollRegionHeight, 450 },
                { DeviceProperty.DP_LeftSliderRegionWidth, 600 },
            }),
            new SimulatedDevice(2, SynConnectionType.SE_ConnectionPS2, SynDeviceType.SE_DeviceIBMCompatibleStick, new Dictionary<DeviceProperty, int>
            {
                // Pointer speed 0-100, tapping time 50-500 ms.
                { DeviceProperty.DP_DeviceStatus, 1 },
                { DeviceProperty.DP_PointstickSpeed, 50 },
                { DeviceProperty.DP_1FGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP },
                { DeviceProperty.DP_TappingSpeed, 180 },
                { DeviceProperty.DP_ButtonsEnabled, 1 },
                { DeviceProperty.DP_ThreeButtonTouchPad, 1 },
                { DeviceProperty.DP_DoubleClickSpeed, 500 },
                { DeviceProperty.DP_LeftButton, 1 },
                { DeviceProperty.DP_RightButton, 2 },
                { DeviceProperty.DP_MiddleButton, 4 },
                { DeviceProperty.DP_MiddleButtonSupported, 1 },
            }),
        };

        internal readonly int Handle;
        internal readonly int ConnectionType;
        internal readonly int DeviceType;
        internal readonly Dictionary<int, int> Defaults = new Dictionary<int, int>();
        internal readonly Dictionary<int, int> Current;
        internal readonly Dictionary<uint, KeyValuePair<int, string>> ZoneActions = new Dictionary<uint, KeyValuePair<int, string>>();

        private SimulatedDevice(int iHandle, SynConnectionType connectionType, SynDeviceType deviceType, Dictionary<DeviceProperty, int> defaults)
        {
            Handle = iHandle;
            ConnectionType = (int)connectionType;
            DeviceType = (int)deviceType;
            Defaults[(int)DeviceProperty.DP_ConnectionType] = ConnectionType;
            foreach (KeyValuePair<DeviceProperty, int> entry in defaults)
            {
                Defaults[(int)entry.Key] = entry.Value;
            }
            Current = new Dictionary<int, int>(Defaults);
        }

        internal static SimulatedDevice Find(int iHandle)
        {
            foreach (SimulatedDevice device in All)
            {
                if (device.Handle == iHandle)
                {
                    return device;
                }
            }
            throw new COMException("No such device", unchecked((int)0x80070057));
        }
    }
}
