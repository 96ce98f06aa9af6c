/*
 * Drives one Welberex touchpad through the SynCOM and SynCTRL COM objects, and keeps related
 * choices in the current-user and local-machine registry. The private constructor runs once
 * through Instance: it initializes the API, finds a touchpad handle (USB first), binds the device
 * object, reads its capability flags, and builds the per-device registry paths from the driver's
 * short name. Each settings group follows one cycle. A Get method selects its device, reads
 * properties into a new object and copies it into the matching Current snapshot. The caller edits
 * that object, and a Save overload writes only fields differing from the snapshot, optionally
 * calling PersistState.
 */
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using ValleLor.Models;
using System.Security.AccessControl;
using Welberex.ElroLio.Models;
using TouchpadGestureSettings = Welberex.ElroLio.Models.TouchpadGestureSettings;

namespace Welberex.ElroLio.SystemAccess
{
    /// <summary>
    /// Holds the configuration of the pointing devices.
    /// Singleton design pattern.
    /// </summary>
    public class Configuration
    {
        #region Constants

        // Registry Buttons
        private const string REGID_PLUGINCONFIG = @"Software\Welberex\SynTPEnh\PlugInConfig\";
        /// <summary>
        /// Full current-user key paths, built at the end of the constructor by appending the device
        /// key to a base path. With the default touchpad key, the plugin path becomes
        /// Software\Welberex\SynTPEnh\PlugInConfig\TouchpadPS2. The Get methods read the button
        /// and three-finger run-app strings from the touchpad plugin path.
        /// </summary>
        private string m_sRegistryTouchpadPluginConfig;
        /// <summary>
        /// Always built from "StickPS2", because no shown code reassigns m_sPointstickKey after the
        /// constructor sets it.
        /// </summary>
        private string m_sRegistryPointstickPluginConfig;
        /// <summary>
        /// Base of the per-device SynTP path. The touchpad variant holds the plugin action ids read
        /// when the device reports 0 for a button assignment, and the three-finger press id.
        /// </summary>
        private const string REGID_SYNTP = @"Software\Welberex\SynTP\";
        /// <summary>
        /// Current-user SynTP path for the touchpad. GetTouchpadButtonSettings falls back to it
        /// when a button property reads 0, and GetTouchpadGestureSettings reads the three-finger
        /// press action id from it.
        /// </summary>
        private string m_sRegistryTouchpadSynTP;
        private string m_sRegistryPoinstickSynTP;
        /// <summary>
        /// Read only from the local machine hive: by the four-argument GetIntValueFromRegistry as a
        /// fallback, and by GetDefaultTouchpadGestureSettings for the restored three-finger press
        /// id.
        /// </summary>
        private const string REGID_SYNTP_DEFAULT = @"Software\Welberex\SynTP\Defaults";
        /// <summary>
        /// Local-machine key whose three-finger run-app string GetDefaultTouchpadGestureSettings
        /// returns as the default executable path.
        /// </summary>
        private const string REGID_SYNTP_PLUGINCONFIG_DEFAULT = @"Software\Welberex\SynTPEnh\PlugInConfig\Defaults";
        /// <summary>
        /// Value names rather than keys, read as strings under the touchpad plugin path. When the
        /// pad is an omni-mode clickpad, the right button uses the ExButton4 names instead of the
        /// RightButton ones.
        /// </summary>
        private const string REGID_RIGHTBUTTON_RUNAPP = @"RightButtonRunApp";
        private const string REGID_LEFTBUTTON_RUNAPP = @"LeftButtonRunApp";
        private const string REGID_MIDDLEBUTTON_RUNAPP = @"MiddleButtonRunApp";
        private const string REGID_EX4BUTTON_RUNAPP = @"ExButton4RunApp";
        /// <summary>
        /// Value names read as integers under the touchpad SynTP path. They are consulted only when
        /// the matching device button property reads exactly 0.
        /// </summary>
        private const string REGID_LEFTBUTTON_PLUGINACTIONID = @"LeftButtonPlugInActionId";
        private const string REGID_RIGHTBUTTON_PLUGINACTIONID = @"RightButtonPlugInActionId";
        private const string REGID_MIDDLEBUTTON_PLUGINACTIONID = @"MiddleButtonPlugInActionId";
        private const string REGID_EX4BUTTON_PLUGINACTIONID = @"ExButton4PlugInActionId";

        // Registry 2/3-Finger Press
        private const string REGID_THREEFINGERPRESS_RUNAPP = @"3FingerPressRunApp";
        /// <summary>
        /// The run-app name is read under the current-user plugin path for current settings and
        /// under the local-machine PlugInConfig\Defaults key for defaults. The action id is read
        /// under the current-user SynTP path, with the SynTP\Defaults value as fallback.
        /// </summary>
        private const string REGID_THREEFINGERPRESS_PLUGINACTIONID = @"3FingerPressPlugInActionId";

        /// <summary>
        /// For the double-click-time action the new time goes in uParam, so lpvParam receives an
        /// empty string. fuWinIni 1 asks Windows to write the change to the user profile; the
        /// return value is not checked by SaveTouchpadSettings.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SystemParametersInfo(int uAction, int uParam, String lpvParam, int fuWinIni);
        // SYSTEMPARAMETERSINFO 
        private const int SPI_SETDOUBLECLICKTIME = 32;

        // DEVICEPROPERTY_CAPABILITIES
        private const int CI_TAPPING_SPEED_UI_SHIFT_VALUE = 550;
        /// <summary>
        /// Treated as a millisecond double-click time by GetDefaultTouchpadButtonSettings. That
        /// method maps it into the slider scale, 1100 - 600 = 500, the same way live values are
        /// mapped.
        /// </summary>
        private const int CI_DOUBLECLICKSPEED_DEFAULT = 600;

        /// <summary>
        /// Returns the system double-click interval in milliseconds. GetTouchpadButtonSettings
        /// converts it to the slider scale, so 500 ms becomes 1100 - 500 = 600.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern int GetDoubleClickTime();
        #endregion

        #region Member Variables
        /// <summary>
        /// Backing field for Instance; assigned on the first read and never replaced afterwards.
        /// </summary>
        private static Configuration s_configuration;
        /// <summary>
        /// Readonly, so it is set only inside the constructor. If creating it throws, it stays
        /// null: GetVersion then returns "Version", and the rest of the constructor's device steps
        /// are skipped.
        /// </summary>
        private readonly SYNCOMLib.SynAPIClass m_synAPI;
        /// <summary>
        /// Every property read and write goes through this object after SelectDevice picks the
        /// handle of the touchpad, or of the pointstick for the pointstick members. It is null only when the constructor failed before CreateTouchpadDevice
        /// ran; the property helpers then return -1 or false instead of throwing.
        /// </summary>
        private SYNCOMLib.SynDeviceClass m_synDevice;
        /// <summary>
        /// Capability flags read once when the device is created. Only the clickpad bit is
        /// examined; a failed read leaves -1 here.
        /// </summary>
        private int m_iCapabilities;
        /// <summary>
        /// Handle passed to SelectDevice by the touchpad members. It stays -1 when no touchpad is found and
        /// is reset to -1 if device creation throws.
        /// </summary>
        private int m_iTouchpad = -1;  // Indicates the touchpad the current running system has detected
        /// <summary>
        /// Handle of the pointstick, found in the constructor; -1 when the machine has none.
        /// </summary>
        private int m_iPointstick = -1;
        /// <summary>
        /// Device key names that form the last segment of the four registry paths. The touchpad key
        /// is replaced by the driver's short name. If a step throws before that assignment, it
        /// keeps "TouchpadPS2".
        /// </summary>
        private string m_sPointstickKey;
        private string m_sTouchpadKey;

        /// <summary>
        /// Set once in CreateTouchpadDevice from the capability flags. Omni mode can only become
        /// true when this is true.
        /// </summary>
        private bool m_bIsClickpad;
        /// <summary>
        /// Chooses the extended right-button property and the ExButton4 registry names in the
        /// button readers. It also chooses the zone-coordinate path in SwapButton instead of a
        /// plain left/right property swap.
        /// </summary>
        private bool m_bIsClickpadOmniMode;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        private Configuration()
        {
            // All constructor steps share one try. A failure at any step skips the remaining
            // steps, but the registry paths after the catch are still built from whatever keys are
            // set by then.
            try
            {
                // The snapshot objects are created before any device access, so the Save methods
                // always have a non-null object to compare against, even when the touchpad could
                // not be reached.
                CurrentTouchpadButton = new TouchpadButton();
                CurrentTouchpadGestureSettings = new TouchpadGestureSettings();
                CurrentTouchpadSmartDetection = new TouchpadSmartDetectionSettings();
                CurrentTouchpadMouseDetection = new TouchpadMouseDetectionSettings();
                CurrentTouchpadMetroUIGestureSettings = new TouchpadMetroUIGestureSettings();
                CurrentTouchpadSensitivity = new TouchpadSensitivity();
                CurrentTouchpadScrollAndZoom = new TouchpadScrollAndZoom();
                CurrentPointstickSensitivity = new PointstickSensitivity();
                CurrentPointstickButton = new PointstickButton();
                // Default to PS/2 Touchpad
                m_sTouchpadKey = "TouchpadPS2";
                m_sPointstickKey = "StickPS2";

                // Initialize must run before FindDevice and CreateDevice, which
                // CreateTouchpadDevice calls next on this same object.
                m_synAPI = new SYNCOMLib.SynAPIClass();
                // SPIInitialize function allocates resources before SPI can be used
                m_synAPI.Initialize();
                // Catches its own errors, so construction goes on to read the short name even when
                // no touchpad was found and m_iTouchpad is still -1.
                CreateTouchpadDevice();

                // Either stick type makes a pointstick.
                if (!FindPointstick(SYNCTRLLib.SynConnectionType.SE_ConnectionAny, SYNCTRLLib.SynDeviceType.SE_DeviceIBMCompatibleStick, ref m_iPointstick))
                {
                    FindPointstick(SYNCTRLLib.SynConnectionType.SE_ConnectionAny, SYNCTRLLib.SynDeviceType.SE_DeviceStyk, ref m_iPointstick);
                }

                // A separate SYNCTRL API instance used only to read the device's short name. It is
                // initialized before the control object below selects the touchpad handle found by
                // CreateTouchpadDevice.
                var synAPICtrl = new SYNCTRLLib.SynAPICtrlClass();
                synAPICtrl.Initialize();

                var synDevice = new SYNCTRLLib.SynDeviceCtrlClass();
                // Uses the handle found through the SynCOM API, so the short name belongs to the
                // same touchpad the rest of the class drives.
                synDevice.Select(m_iTouchpad);
                // Retrieve Touchpad PS/2 or TouchpadUSB or TouchpadI2C registry key.
                // The driver's short name becomes the last segment of both touchpad registry paths
                // built after the catch.
                m_sTouchpadKey = synDevice.GetStringProperty((int)DeviceProperty.DP_ShortName);

                Logger.Write(string.Format("{0} - {1}", "SP_ShortName", m_sTouchpadKey));
            }
            catch (Exception ex)
            {
                // Failures are only logged. The instance is still created, and later calls run
                // against whatever device state was reached.
                Logger.Write(string.Format("{0} - {1}", "Configuration", ex.Message));
            }
            // Placed outside the try so these paths are always set. For example, REGID_SYNTP plus
            // "TouchpadPS2" gives Software\Welberex\SynTP\TouchpadPS2.
            m_sRegistryTouchpadPluginConfig = string.Format("{0}{1}", REGID_PLUGINCONFIG, m_sTouchpadKey);
            m_sRegistryPointstickPluginConfig = string.Format("{0}{1}", REGID_PLUGINCONFIG, m_sPointstickKey);
            m_sRegistryTouchpadSynTP = string.Format("{0}{1}", REGID_SYNTP, m_sTouchpadKey);
            m_sRegistryPoinstickSynTP = string.Format("{0}{1}", REGID_SYNTP, m_sPointstickKey);
        }

        /// <summary>
        /// Returns a singleton object
        /// </summary>
        public static Configuration Instance
        {
            // The first read runs the constructor, which touches the driver; later reads return
            // the same object.
            get
            {
                if (s_configuration == null)
                {
                    // The constructor logs its own failures instead of throwing, so this yields an
                    // instance even on a machine with no reachable touchpad.
                    s_configuration = new Configuration();
                }

                return s_configuration;
            }
        }

        #endregion Constructors

        #region X - TouchpadGestureSettings
        /// <summary>
        /// Snapshot of the last gesture values read from the device or successfully written to it.
        /// SaveTouchpadSettings compares each incoming field against it to decide what to send.
        /// Replacing the object through the setter changes what the next save compares against.
        /// </summary>
        public TouchpadGestureSettings CurrentTouchpadGestureSettings { get; set; }
        #endregion X - TouchpadGestureSettings

        #region X - TouchpadButtonSettings
        /// <summary>
        /// Button snapshot, filled by GetTouchpadButtonSettings. It is updated field by field by
        /// the button and left-handed saves only after each write succeeds.
        /// </summary>
        public TouchpadButton CurrentTouchpadButton { get; set; }
        #endregion X - TouchpadButtonSettings

        #region X - TouchpadSmartDetectionSettings
        /// <summary>
        /// Holds the palm-detection on/off state that the smart-detection save compares against.
        /// The current-value reader and successful saves update it.
        /// </summary>
        public TouchpadSmartDetectionSettings CurrentTouchpadSmartDetection { get; set; }
        #endregion X - TouchpadSmartDetectionSettings

        #region X - TouchpadMouseDetectionSettings
        /// <summary>
        /// Created in the constructor. The mouse-detection save writes its flag without comparing
        /// against this object.
        /// </summary>
        public TouchpadMouseDetectionSettings CurrentTouchpadMouseDetection { get; set; }
        #endregion X - TouchpadMouseDetectionSettings

        #region X - TouchpadMetroUIGestureSettings
        /// <summary>
        /// Holds the four edge-swipe booleans, which the Metro UI save compares against. The raw
        /// gesture flags are not copied into it.
        /// </summary>
        public TouchpadMetroUIGestureSettings CurrentTouchpadMetroUIGestureSettings { get; set; }
        #endregion X - TouchpadMetroUIGestureSettings

        #region X - TouchpadSensitivity
        /// <summary>
        /// Sensitivity snapshot, filled by GetTouchpadSensitivitySettings and followed by each
        /// successful write of the sensitivity save. The Devices page also sets the touchpad
        /// state in it when the device is turned on or off elsewhere.
        /// </summary>
        public TouchpadSensitivity CurrentTouchpadSensitivity { get; set; }
        #endregion X - TouchpadSensitivity

        #region X - TouchpadScrollAndZoom
        public TouchpadScrollAndZoom CurrentTouchpadScrollAndZoom { get; set; }
        #endregion X - TouchpadScrollAndZoom

        #region X - Pointstick
        public PointstickSensitivity CurrentPointstickSensitivity { get; set; }
        public PointstickButton CurrentPointstickButton { get; set; }
        #endregion X - Pointstick

        #region General

        /// <summary>
        /// 
        /// </summary>
        /// <param name="synConnectionType"></param>
        /// <param name="synDeviceType"></param>
        /// <param name="iHandle"></param>
        /// <returns></returns>
        private bool FindPointstick(SYNCTRLLib.SynConnectionType synConnectionType, SYNCTRLLib.SynDeviceType synDeviceType, ref int iHandle)
        {
            // Looks up a device of the given connection and device type. Success means a handle of
            // 0 or more was written back through iHandle.
            try
            {
                // Find available USB devices
                m_synAPI.FindDevice((int)synConnectionType, (int)synDeviceType, ref iHandle);

                // A negative handle counts as not found, and the method returns false.
                if (iHandle >= 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup are logged and reported as not found.
                Logger.Write(string.Format("{0} - {1}", "FindPointstick", ex.Message));
            }

            return false;
        }

        /// <summary>
        /// Finds and references the touchpad.
        /// </summary>
        private void CreateTouchpadDevice()
        {
            // Any failure in CreateDevice or in the property reads below is caught here, and the
            // handle is reset to -1.
            try
            {
                // Starts at -1, so an unchanged value after the lookups means no touchpad handle
                // was obtained.
                int iDevice = -1;
                // The device object is created before the lookup, so m_synDevice is non-null even
                // when no touchpad is found.
                m_synDevice = new SYNCOMLib.SynDeviceClass();

                // The first USB touchpad lookup is wrapped on its own, so an exception here is
                // only logged before the finally block runs.
                try
                {
                    // Find available USB devices
                    m_synAPI.FindDevice((int)SYNCTRLLib.SynConnectionType.SE_ConnectionUSB, (int)SYNCTRLLib.SynDeviceType.SE_DeviceTouchPad, ref iDevice);
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("{0} - {1}", "CreateTouchpadDevice", ex.Message));
                }
                finally
                {
                    // Whether the first lookup threw or left the handle at -1, a touchpad on any
                    // connection (PS/2, SMBus, I2C) is looked up next. An exception from this
                    // second call reaches the outer catch.
                    if (iDevice == -1)
                        m_synAPI.FindDevice((int)SYNCTRLLib.SynConnectionType.SE_ConnectionAny, (int)SYNCTRLLib.SynDeviceType.SE_DeviceTouchPad, ref iDevice);
                }

                // Device setup and capability checks run only with a real handle. Otherwise
                // m_iTouchpad stays -1 and both clickpad flags stay false.
                if (iDevice != -1)
                {
                    // Stored before CreateDevice, so if creation throws, the outer catch resets it
                    // to -1.
                    m_iTouchpad = iDevice;

                    // CreateDevice allocates a new SynDevice
                    SYNCOMLib.SynDevice synDevice = m_synDevice;
                    // Binds the device object to the found handle. The capability and apparatus
                    // reads below depend on this having run first.
                    m_synAPI.CreateDevice(iDevice, ref synDevice);

                    // A failed read returns -1 from GetProperty, which is then tested for the
                    // clickpad flag like any other value.
                    m_iCapabilities = GetProperty(m_synDevice, (int)DeviceProperty.DP_Capabilities);

                    // clickpad supported
                    // ClickpadDevice: In a TouchStylus device, if the Pad spans the entire touch area, all taps and clicks on the pad will be interpreted as clicks. There is no difference between a tap and a click.
                    if (Conversion.GetFlagValue(m_iCapabilities, (int)DPCapabilities.fpBit_ClickpadDevice))
                    {
                        m_bIsClickpad = true;
                    }
                    else
                    {
                        m_bIsClickpad = false;
                    }

                    // The apparatus type is read only for clickpads, so a non-clickpad can never
                    // end up in omni mode.
                    if (m_bIsClickpad)
                    {
                        // Omni mode
                        int iApparatusType = GetProperty(m_synDevice, (int)DeviceProperty.DP_ApparatusType3);

                        // Either flag 4 or flag 8 in the apparatus type turns on omni mode. With
                        // neither set, the field keeps its false value.
                        if (Conversion.GetFlagValue(iApparatusType, (int)SYNCTRLLib.SynClickPadButtonMode.TP_ClickPad_OmniMode)
                            || Conversion.GetFlagValue(iApparatusType, (int)SYNCTRLLib.SynClickPadButtonMode.TP_ClickPad_OEMOmniMode))
                        {
                            m_bIsClickpadOmniMode = true;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Leaves the class without a usable handle, so later SelectDevice calls pass -1.
                m_iTouchpad = -1;
                Logger.Write(string.Format("{0} - {1}", "CreateTouchpadDevice", ex.Message));

            }
        }

        /// <summary>
        /// Persists the device state between sessions.
        /// </summary>
        private void PersistState()
        {
            try
            {
                // Commits device property changes made through SetProperty. The Save methods call
                // it when bIsPersist is true; the left-handed and mouse-detection paths always
                // call it.
                m_synAPI.PersistState((int)SYNCTRLLib.SynPersistFlags.SF_PersistMachine);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}- {1}", "PersistState", ex.Message));
            }
        }

        /// <summary>
        /// Selects the device in question.
        /// </summary>
        /// <param name="iDevice">Handle to the device.</param>
        private void SelectDevice(int iDevice)
        {
            // Every public and internal reader and writer calls this first, with m_iTouchpad or, for
            // the pointstick, m_iPointstick, so property calls hit that device. A null device object makes the call throw, and that
            // is logged here.
            try
            {
                // Selects the device identified by the parameter Device.
                m_synDevice.Select(iDevice);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}- {1}", "SelectDevice", ex.Message));
            }
        }

        /// <summary>
        /// Gets the version number of the current driver.
        /// </summary>
        /// <returns>A string containing the driver version.</returns>
        public string GetVersion()
        {
            // Fallback text returned when the API object is null, the version is negative, or the
            // read throws.
            string sVersion = "Version";

            int iVersion = -1;

            // Byte masks from high to low, each paired with its shift. For iVersion 0x13020005:
            // 0x13 >> 24 = 19, 0x02 >> 16 = 2, 0x00 >> 8 = 0, then ".5" is appended, giving
            // "v.19.2.0.5".
            uint ui0 = 0xff000000;
            int ui8 = 0x00ff0000;
            int ui16 = 0x0000ff00;
            int ui24 = 0x000000ff;

            const int ushiftRightByte3 = 24;
            const int ushiftRightByte2 = 16;
            const int ushiftRightByte1 = 8;

            const int shiftRightByte0 = 0;

            try
            {
                if (m_synAPI != null)
                {
                    m_synAPI.GetProperty((int)APIProperty.SPI_DRIVER_VERSION, ref iVersion);
                    // A negative value means the top bit is set or the -1 start value was left
                    // unchanged. In either case the "Version" fallback is kept.
                    if (iVersion >= 0)
                    {
                        sVersion = string.Format("v.{0}.{1}.{2}", (iVersion & ui0) >> ushiftRightByte3,
                                                                  (iVersion & ui8) >> ushiftRightByte2,
                                                                  (iVersion & ui16) >> ushiftRightByte1);
                        // The low byte is appended as the fourth part of the version.
                        if ((iVersion & ui24) >= shiftRightByte0)
                        {
                            sVersion += string.Format(".{0}", iVersion & ui24);   // Major.Minor.Release.Build
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0} - {1}", "GetVersion", ex.Message));
                // A failure during formatting drops any partial text and returns the fallback.
                sVersion = "Version";
            }

            return sVersion;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bChecked"></param>
        /// <returns></returns>
        public bool SetTrayIcon(bool bChecked)
        {
            // Selects the touchpad before the read-modify-write below.
            SelectDevice(m_iTouchpad);

            // The current flags are read first so that only the icon bits change and every other
            // bit is written back as it was.
            int iValue = GetProperty(m_synDevice, (int)DeviceProperty.DP_FeaturesIcon);

            if (bChecked)
            {
                // In Windows 7, Tray icon is never hidden, therefore, start/stop Taskbar Utility
                // instead of hidding it.
                iValue = iValue & ~32; // Turn off TaskbarUtility_Disabled Bit
                // Trace: a value of 32 becomes 0 after the clear, then 17 after the OR, so the two
                // bits of 17 are set. A failed read (-1) keeps every bit except 32 set.
                iValue = iValue | 17;   // Turn on SynTPEnh.exe to start automatically
            }
            else
            {
                // In Windows 7, Tray icon is never hidden, therefore, start/stop Taskbar Utility
                // instead of hidding it.
                iValue = iValue | 32;   // Turn on TaskbarUtility_Disabled Bit
            }

            // The returned result reflects only this write. PersistState below runs whether the
            // write succeeded or not.
            bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_FeaturesIcon, iValue);

            // Persisted immediately, independent of any bIsPersist choice elsewhere.
            PersistState();

            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool GetTrayIcon()
        {
            SelectDevice(m_iTouchpad);

            // A failed read returns -1, which has bit 32 set, so the icon is then reported as
            // hidden.
            int iValue = GetProperty(m_synDevice, (int)DeviceProperty.DP_FeaturesIcon);

            // Return true if 0x00000020 is not set
            return !Conversion.GetFlagValue(iValue, 32);
        }

        /// <summary>
        /// Gets the device property.
        /// </summary>
        /// <param name="device">Handle to a defined device.</param>
        /// <param name="deviceProperty">SynCom device property.</param>
        /// <returns>The property value.</returns>
        private static int GetProperty(SYNCOMLib.SynDeviceClass device, int deviceProperty)
        {
            // Returns -1 when the device object is null or the call throws. A real property value
            // of -1 looks the same as a failure.
            int value = -1;
            try
            {
                if (device != null)
                {
                    // The COM call writes into value through ref. If it throws, the -1 start value
                    // is what is returned.
                    device.GetProperty(deviceProperty, ref value);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetProperty", deviceProperty, ex.Message));
            }

            return value;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="deviceProperty"></param>
        /// <returns></returns>
        private static int GetBooleanProperty(SYNCOMLib.SynDeviceClass device, int deviceProperty)
        {
            // Same pattern as GetProperty, but for the driver's boolean query. Callers pass the
            // result to Conversion.ToBool.
            int value = -1;
            try
            {
                if (device != null)
                {
                    device.GetBooleanProperty(deviceProperty, ref value);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetBooleanProperty", deviceProperty, ex.Message));
            }

            return value;
        }

        /// <summary>
        /// Sets the ZoneAction of the device.
        /// SetZoneAction restores default and "off_action" action functions for non-Capability-y1 button zone.
        /// Capability-y1 button zone need "single_action" and "double_action" function to handle in driver.
        /// </summary>
        /// <param name="device">Handle to a defined device.</param>
        /// <param name="iZoneId">Zone identification (y1 button zones).</param>
        /// <param name="iActionId">Action Identification.</param>
        /// <param name="sPlugInName">PlugIn Name.</param>
        private static void SetZoneAction(SYNCOMLib.SynDeviceClass device, uint iZoneId, int iActionId, string sPlugInName)
        {
            try
            {
                if (device != null)
                {
                    // Passes the zone, action id and plugin name straight through. Errors are only
                    // logged, and nothing tells the caller whether it worked.
                    device.SetZoneAction(iZoneId, iActionId, sPlugInName);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}- {1}", "SetZoneAction", ex.Message));
            }
        }

        /// <summary>
        /// Gets the default value of the property in question.
        /// </summary>
        /// <param name="device">Handle to a defined device.</param>
        /// <param name="iDeviceProperty">SynCom device property.</param>
        /// <returns>The default gestures settings flags.</returns>
        private static int GetPropertyDefault(SYNCOMLib.SynDeviceClass device, int iDeviceProperty)
        {
            // Reads the driver's default for the property instead of its current value. Returns -1
            // on a null device or an exception, like GetProperty.
            int value = -1;
            try
            {
                if (device != null)
                {
                    device.GetPropertyDefault(iDeviceProperty, ref value);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetPropertyDefault", iDeviceProperty, ex.Message));
            }

            return value;
        }

        /// <summary>
        /// Sets the device property.
        /// </summary>
        /// <param name="device">Handle to a defined device.</param>
        /// <param name="deviceProperty">SynCom device property.</param>
        /// <param name="value">The value to set the property.</param>
        /// <returns>True if the property was successfully set.</returns>
        private static bool SetProperty(SYNCOMLib.SynDeviceClass device, int deviceProperty, int value)
        {
            // True only when the device object exists and the COM call returned without throwing.
            // Every Save method uses it to decide whether to update its snapshot.
            bool result = false;
            try
            {
                if (device != null)
                {
                    device.SetProperty(deviceProperty, value);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "SetProperty", deviceProperty, ex.Message));
            }

            return result;
        }


        /// <summary>
        /// Gets the value from the Windows Registry.
        /// </summary>
        /// <param name="name">Key to look up.</param>
        /// <param name="skey">Initial value of the key.</param>
        /// <returns>The key's value. Initial value if the key does not exist.</returns>
        public string GetValueFromRegistry(string name, string skey)
        {
            // Returns "" when the key is missing or when the value is not a string, because the
            // cast throws and the catch resets it. When the key exists but the value is absent,
            // GetValue returns null and the cast passes it through, so null is returned.
            string sValue = string.Empty;

            // Opened read-only under HKEY_CURRENT_USER; a missing path gives null rather than an
            // exception.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(name, RegistryKeyPermissionCheck.ReadSubTree);
            try
            {
                if (key != null)
                {
                    sValue = (string)key.GetValue(skey);
                }
            }
            catch (Exception ex)
            {
                sValue = string.Empty;
                Logger.Write(string.Format("{0}({1}) - {2}", "GetValueFromRegistry", skey, ex.Message));
            }
            // Closed after the try, so the handle is released on both the success and the error
            // path.
            if (key != null) key.Close();
            return sValue;
        }

        /// <summary>
        /// Gets the value from the Windows Registry.
        /// </summary>
        /// <param name="name">Key to look up.</param>
        /// <param name="skey">Initial value of the key.</param>
        /// <returns>The key's value. Initial value if the key does not exist.</returns>
        public int GetIntValueFromRegistry(string name, string skey)
        {
            // 0 is returned when the key or the value is missing. It is also returned when the
            // value is not a 32-bit integer: the unboxing cast throws, and the error is logged.
            int iValue = 0;

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    //key == null when the registry path does not exist, e.g. Windows 8 might not have "Software\Welberex\SynTP\"

                    if (key != null)
                    {
                        //key.GetValue() == null when no "Version" key exists in "Software\Welberex\SynTP\", e.g. Windows 7 or Ubuntu
                        iValue = (int)key.GetValue(skey, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetValueFromRegistry", skey, ex.Message));
            }

            return iValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="skey"></param>
        /// <param name="def_name"></param>
        /// <param name="def_skey"></param>
        /// <returns></returns>
        public int GetIntValueFromRegistry(string name, string skey, string def_name, string def_skey)
        {
            // Current-user value first. When the key or the value is missing, the local-machine
            // default at def_name\def_skey is used. For the three-finger press, a user with no
            // saved choice gets the SynTP\Defaults value.
            int iValue = 0;

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    //key == null when the registry path does not exist, e.g. Windows 8 might not have "Software\Welberex\SynTP\"

                    if (key != null)
                    {
                        //key.GetValue() == null when no "Version" key exists in "Software\Welberex\SynTP\", e.g. Windows 7 or Ubuntu
                        iValue = (key.GetValue(skey) == null) ? GetIntValueFromLocalMachineRegistry(def_name, def_skey) : (int)key.GetValue(skey);
                    }
                    else
                    {
                        // Without the current-user key at all, the local-machine default is the
                        // only source.
                        iValue = GetIntValueFromLocalMachineRegistry(def_name, def_skey);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetValueFromRegistry", skey, ex.Message));
            }

            return iValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="skey"></param>
        /// <returns></returns>
        public int GetIntValueFromLocalMachineRegistry(string name, string skey)
        {
            // Reads under HKEY_LOCAL_MACHINE. The value is converted through ToString and
            // TryParse, so either an integer value or a numeric string gives a number. Text such
            // as "abc" leaves the result at 0.
            object oValue = null;
            int iReturn = 0;

            RegistryKey key = Registry.LocalMachine.OpenSubKey(name, RegistryKeyPermissionCheck.ReadSubTree);
            try
            {
                if (key != null)
                {
                    oValue = key.GetValue(skey);
                }
                if (oValue != null)
                {
                    int.TryParse(oValue.ToString(), out iReturn);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0}({1}) - {2}", "GetValueFromLocalMachineRegistry", skey, ex.Message));
            }
            // Closed outside the try, so the key is released whether or not parsing threw.
            if (key != null) key.Close();
            return iReturn;
        }

        /// <summary>
        /// Gets the value from the Windows Registry.
        /// </summary>
        /// <param name="name">Key to look up.</param>
        /// <param name="skey">Initial value of the key.</param>
        /// <returns>The key's value. Initial value if the key does not exist.</returns>
        public string GetValueFromLocalMachineRegistry(string name, string skey)
        {
            // Local-machine counterpart of GetValueFromRegistry, with the same results: "" for a
            // missing key or non-string value, null for a missing value.
            string sValue = string.Empty;

            RegistryKey key = Registry.LocalMachine.OpenSubKey(name, RegistryKeyPermissionCheck.ReadSubTree);
            try
            {
                if (key != null)
                {
                    sValue = (string)key.GetValue(skey);
                }
            }
            catch (Exception ex)
            {
                sValue = string.Empty;
                Logger.Write(string.Format("{0}({1}) - {2}", "GetValueFromLocalMachineRegistry", skey, ex.Message));
            }
            if (key != null) key.Close();
            return sValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="skey"></param>
        /// <param name="svalue"></param>
        /// <returns></returns>
        private static bool SetValueToRegistry(string name, string skey, object svalue)
        {
            // Starts true and becomes false only when an exception is caught. A null key after the
            // create step also counts as success.
            bool bResult = true;

            // Opened writable with full control. A missing path gives null, which triggers
            // creation below.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(name, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);

            try
            {
                // If no "Software\Welberex\SynTPEnh\PlugInConfig", create the key.
                // This scenario is only possible in clean Windows installation where Taskbar Utility is not yet run.
                if (key == null)
                {
                    // Builds every missing segment of the path, so the value can be written on a
                    // profile where the key was never created.
                    key = CreatRegistryKey(name);
                }

                if (key != null)
                {
                    key.SetValue(skey, svalue);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                Logger.Write(string.Format("{0}({1}) - {2}", "SetValueFromRegistry", skey, ex.Message));
            }
            // The key is closed whether it was opened or created, after the write or after a
            // failure.
            if (key != null) key.Close();
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name">Registry Path from Current User</param>
        /// <returns>RegistryKey of the path</returns>
        private static RegistryKey CreatRegistryKey(string name)
        {
            // Walks the path from HKEY_CURRENT_USER one segment at a time, opening each level for
            // writing or creating it. Software\Welberex\SynTPEnh\PlugInConfig\TouchpadPS2 gives
            // five steps, and the key for TouchpadPS2 is returned.
            RegistryKey parentKey = Registry.CurrentUser;
            string[] subKeyOrder = name.Split('\\');
            RegistryKey writableKey = null;
            for (int i = 0; i < subKeyOrder.Length; i++)
            {
                writableKey = parentKey.OpenSubKey(subKeyOrder[i], RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (writableKey == null)
                {
                    writableKey = parentKey.CreateSubKey(subKeyOrder[i]);
                }
                // Each level is closed once the next is open; HKEY_CURRENT_USER stays open.
                if (i > 0)
                {
                    parentKey.Close();
                }
                parentKey = writableKey;
            }
            return parentKey;
        }
        #endregion General

        #region X - TouchpadSmartDetectionSettings

        /// <summary>
        /// Only the palm-detection on/off state is compared. When it differs, the whole
        /// m_iPalmDetectConfig integer from the caller is written, so the caller must already have
        /// updated the config bits to match the boolean.
        /// </summary>
        internal void SaveTouchpadSettings(TouchpadSmartDetectionSettings touchpadSmartDetectionSettings, bool bIsPersist = true)
        {
            SelectDevice(m_iTouchpad);
            if (touchpadSmartDetectionSettings.m_bSmartDetectionOn != CurrentTouchpadSmartDetection.m_bSmartDetectionOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig, touchpadSmartDetectionSettings.m_iPalmDetectConfig);
                if (bResult)
                {
                    // The snapshot changes only after a successful write, so a failed write is
                    // tried again on the next save with the same settings.
                    CurrentTouchpadSmartDetection.m_bSmartDetectionOn = touchpadSmartDetectionSettings.m_bSmartDetectionOn;
                }
            }

            // When bIsPersist is false the change stays uncommitted until a later PersistState
            // call.
            if (bIsPersist)
            {
                PersistState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal TouchpadSmartDetectionSettings GetTouchpadSmartDetectionSettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadSmartDetectionSettings currentTouchpadSmartDetection = new TouchpadSmartDetectionSettings();

            // A failed read gives -1. The on/off flag below is then taken from that value like any
            // other.
            currentTouchpadSmartDetection.m_iPalmDetectConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig);
            currentTouchpadSmartDetection.m_bSmartDetectionOn = Conversion.GetFlagValue(currentTouchpadSmartDetection.m_iPalmDetectConfig, (int)PalmDetect.PALMDETECT_ENABLE);

            //Save current state when opening window
            CurrentTouchpadSmartDetection.m_bSmartDetectionOn = currentTouchpadSmartDetection.m_bSmartDetectionOn;

            // The same state is also stored in the snapshot, so a later save compares against what
            // the device held when it was read.
            return currentTouchpadSmartDetection;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal TouchpadSmartDetectionSettings GetDefaultTouchpadSmartDetectionSettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadSmartDetectionSettings currentTouchpadSmartDetection = new TouchpadSmartDetectionSettings();

            // Built from the driver's default palm configuration rather than the current one.
            currentTouchpadSmartDetection.m_iPalmDetectConfig = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig);
            currentTouchpadSmartDetection.m_bSmartDetectionOn = Conversion.GetFlagValue(currentTouchpadSmartDetection.m_iPalmDetectConfig, (int)PalmDetect.PALMDETECT_ENABLE);

            // The snapshot is not updated, like the other default readers: a save of these
            // defaults writes them when they differ from the last values read from the device.
            return currentTouchpadSmartDetection;
        }
        #endregion X - TouchpadSmartDetectionSettings

        #region X - TouchpadMetroUIGestureSettings

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal TouchpadMetroUIGestureSettings GetTouchpadMetroUIGestureSettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadMetroUIGestureSettings currentTouchpadMetroUIGestureSettings = new TouchpadMetroUIGestureSettings();
            // The whole gesture flag word is kept on the object, because the Metro UI save edits
            // and writes back this same integer.
            currentTouchpadMetroUIGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);

            // Each edge-swipe boolean is derived from its own zone flag in the one flag word read
            // above.
            currentTouchpadMetroUIGestureSettings.bTopEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE);
            currentTouchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE);
            currentTouchpadMetroUIGestureSettings.bRightEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE);
            currentTouchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE);

            // Only the four booleans go into the snapshot. The raw flag word travels with the
            // returned object for the save to modify.
            SetCurrentTouchpadMetroUIGesture(currentTouchpadMetroUIGestureSettings);
            return currentTouchpadMetroUIGestureSettings;
        }
        #endregion X - TouchpadMetroUIGestureSettings

        #region X - TouchpadMouseDetectionSettings

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal TouchpadMouseDetectionSettings GetTouchpadMouseDetectionSettings()
        {
            // Only selects the touchpad and returns a new object. The live mouse-detection state
            // is read separately by GetDisableTouchpadPointstickWithUSBMouseOn.
            SelectDevice(m_iTouchpad);

            TouchpadMouseDetectionSettings currentTouchpadMouseDetection = new TouchpadMouseDetectionSettings();

            return currentTouchpadMouseDetection;
        }
        #endregion X - TouchpadMouseDetectionSettings

        #region Touchpad1 - TouchpadButtonSettings

        /// <summary>
        /// Gets the touchpad button settings.
        /// </summary>
        /// <returns>The current Touchpad Button settings.</returns>
        internal TouchpadButton GetTouchpadButtonSettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadButton currentTouchpadButton = new TouchpadButton();

            // Each property is read after SelectDevice above. A failed read returns -1, which is
            // passed to Conversion.ToBool unchanged.
            currentTouchpadButton.bButtonsEnabled = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled));
            currentTouchpadButton.bThreeButtonTouchpad = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad));
            // The system time in milliseconds; it is converted to the slider scale a few lines
            // below.
            currentTouchpadButton.dDoubleClickSpeed = GetDoubleClickTime();
            currentTouchpadButton.iLeftButtonAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_LeftButton);
            currentTouchpadButton.sLeftButtonExePath = GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_LEFTBUTTON_RUNAPP);
            // Omni-mode clickpads keep the right-button assignment in the extended property and
            // its run-app path under the ExButton4 name. Other pads use the plain right-button
            // property and name.
            currentTouchpadButton.iRightButtonAssignment = IsClickpadOmniMode() ? GetProperty(m_synDevice, (int)DeviceProperty.DP_RightButtonEx) : GetProperty(m_synDevice, (int)DeviceProperty.DP_RightButton);
            currentTouchpadButton.sRightButtonExePath = IsClickpadOmniMode() ? GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_EX4BUTTON_RUNAPP) : GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_RIGHTBUTTON_RUNAPP);
            currentTouchpadButton.iMiddleButtonAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_MiddleButton);
            currentTouchpadButton.sMiddleButtonExePath = GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_MIDDLEBUTTON_RUNAPP);
            // The left/right-handed state is read from the reverse scrolling/panning property,
            // which SaveTouchpadLeftHandedSettings writes after swapping the buttons.
            currentTouchpadButton.bRightHanded = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ReverseScrollingPanningEnable));
            // Two-finger click is on while the two-finger press opens the shortcut menu.
            currentTouchpadButton.iTwoFingerClickActionAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FingerClickAction);
            currentTouchpadButton.bTwoFingerClickShortcut = currentTouchpadButton.iTwoFingerClickActionAssignment == (int)ClickActionType.ShortcutMenu;
            currentTouchpadButton.bDisableNavigationInButtonZoneOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_DisableNavigationInButtonZone));

            // Force doubleclick speed to read from OS because Taskbar Utilityc changes it.
            // In Taskbar Utility English-US locale, doubleclick speed = 1100 - m_dDoubleClickSpeed
            currentTouchpadButton.dDoubleClickSpeed = 1100 - currentTouchpadButton.dDoubleClickSpeed;

            // Window Registry for Touchpad Delta
            if (currentTouchpadButton.iLeftButtonAssignment == 0)
            {
                // An assignment of exactly 0 falls back to the plugin action id stored under the
                // touchpad SynTP key. A failed read (-1) does not trigger the fallback.
                currentTouchpadButton.iLeftButtonAssignment = GetIntValueFromRegistry(m_sRegistryTouchpadSynTP, REGID_LEFTBUTTON_PLUGINACTIONID);
            }

            if (currentTouchpadButton.iMiddleButtonAssignment == 0)
            {
                currentTouchpadButton.iMiddleButtonAssignment = GetIntValueFromRegistry(m_sRegistryTouchpadSynTP, REGID_MIDDLEBUTTON_PLUGINACTIONID);
            }

            if (currentTouchpadButton.iRightButtonAssignment == 0)
            {
                // The fallback follows the same omni-mode choice as the device read: the ExButton4
                // action id for omni clickpads, the RightButton id otherwise.
                currentTouchpadButton.iRightButtonAssignment = IsClickpadOmniMode() ? GetIntValueFromRegistry(m_sRegistryTouchpadSynTP, REGID_EX4BUTTON_PLUGINACTIONID) : GetIntValueFromRegistry(m_sRegistryTouchpadSynTP, REGID_RIGHTBUTTON_PLUGINACTIONID);
            }

            // Copies the values into the snapshot before returning, so the next button save
            // compares against what was just read.
            SetCurrentTouchpadButton(currentTouchpadButton);
            return currentTouchpadButton;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadButton"></param>
        private void SetCurrentTouchpadButton(TouchpadButton touchpadButton)
        {
            // Copies field by field into the existing snapshot object. The caller's object is
            // never shared with the snapshot, so edits to it do not change what a save compares
            // against.
            CurrentTouchpadButton.bButtonsEnabled = touchpadButton.bButtonsEnabled;
            CurrentTouchpadButton.bThreeButtonTouchpad = touchpadButton.bThreeButtonTouchpad;
            CurrentTouchpadButton.dDoubleClickSpeed = touchpadButton.dDoubleClickSpeed;
            CurrentTouchpadButton.iLeftButtonAssignment = touchpadButton.iLeftButtonAssignment;
            CurrentTouchpadButton.iMiddleButtonAssignment = touchpadButton.iMiddleButtonAssignment;
            CurrentTouchpadButton.iRightButtonAssignment = touchpadButton.iRightButtonAssignment;
            CurrentTouchpadButton.sLeftButtonExePath = touchpadButton.sLeftButtonExePath;
            CurrentTouchpadButton.sMiddleButtonExePath = touchpadButton.sMiddleButtonExePath;
            CurrentTouchpadButton.sRightButtonExePath = touchpadButton.sRightButtonExePath;
            CurrentTouchpadButton.bRightHanded = touchpadButton.bRightHanded;
            CurrentTouchpadButton.iTwoFingerClickActionAssignment = touchpadButton.iTwoFingerClickActionAssignment;
            CurrentTouchpadButton.bTwoFingerClickShortcut = touchpadButton.bTwoFingerClickShortcut;
            CurrentTouchpadButton.bDisableNavigationInButtonZoneOn = touchpadButton.bDisableNavigationInButtonZoneOn;
        }

        /// <summary>
        /// Gets the default touchpad button settings.
        /// </summary>
        /// <returns>The current Touchpad Button settings.</returns>
        internal TouchpadButton GetDefaultTouchpadButtonSettings()
        {
            // Built entirely from driver defaults, except the run-app paths, which still come from
            // the current-user registry.
            SelectDevice(m_iTouchpad);

            TouchpadButton touchpadButton = new TouchpadButton();

            touchpadButton.bButtonsEnabled = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled));
            touchpadButton.bThreeButtonTouchpad = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad));
            // A fixed 600 ms stands in for the system default. It is mapped to the slider scale
            // just below as 1100 - 600 = 500.
            touchpadButton.dDoubleClickSpeed = CI_DOUBLECLICKSPEED_DEFAULT;
            touchpadButton.iLeftButtonAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_LeftButton);
            // The path is read from the same current-user value as the live settings, so restoring
            // defaults keeps the user's current executable paths.
            touchpadButton.sLeftButtonExePath = GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_LEFTBUTTON_RUNAPP);
            touchpadButton.iRightButtonAssignment = IsClickpadOmniMode() ? GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_RightButtonEx) : GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_RightButton);
            touchpadButton.sRightButtonExePath = IsClickpadOmniMode() ? GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_EX4BUTTON_RUNAPP) : GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_RIGHTBUTTON_RUNAPP);
            touchpadButton.iMiddleButtonAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MiddleButton);
            touchpadButton.sMiddleButtonExePath = GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_MIDDLEBUTTON_RUNAPP);
            touchpadButton.bRightHanded = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ReverseScrollingPanningEnable));
            touchpadButton.iTwoFingerClickActionAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FingerClickAction);
            touchpadButton.bTwoFingerClickShortcut = touchpadButton.iTwoFingerClickActionAssignment == (int)ClickActionType.ShortcutMenu;
            touchpadButton.bDisableNavigationInButtonZoneOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_DisableNavigationInButtonZone));

            // In Taskbar Utility English-US locale, doubleclick speed = 1100 - m_dDoubleClickSpeed
            touchpadButton.dDoubleClickSpeed = 1100 - touchpadButton.dDoubleClickSpeed;

            // The snapshot is not updated here. A save with these defaults writes only the fields
            // that differ from the last values read from the device.
            return touchpadButton;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadButtonSettings"></param>
        /// <param name="bIsPersist"></param>
        internal void SaveTouchpadSettings(TouchpadButton touchpadButtonSettings, bool bIsPersist = true)
        {
            // Every field the button pages edit is sent here; handedness is written by
            // SaveTouchpadLeftHandedSettings.
            SelectDevice(m_iTouchpad);

            if (touchpadButtonSettings.bButtonsEnabled != CurrentTouchpadButton.bButtonsEnabled)
            {
                // The boolean is converted with Conversion.ToInt before being written. The
                // snapshot follows only after a successful write.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled, Conversion.ToInt(touchpadButtonSettings.bButtonsEnabled));
                if (bResult)
                {
                    CurrentTouchpadButton.bButtonsEnabled = touchpadButtonSettings.bButtonsEnabled;
                }
            }

            // Compared on the slider scale, so the snapshot must hold a value from
            // GetTouchpadButtonSettings or from an earlier save for the comparison to be
            // meaningful.
            if (touchpadButtonSettings.dDoubleClickSpeed != CurrentTouchpadButton.dDoubleClickSpeed)
            {
                bool bResult = SetDoubleClickSpeed(touchpadButtonSettings.dDoubleClickSpeed);
                if (bResult)
                {
                    CurrentTouchpadButton.dDoubleClickSpeed = touchpadButtonSettings.dDoubleClickSpeed;
                }
            }

            if (touchpadButtonSettings.iLeftButtonAssignment != CurrentTouchpadButton.iLeftButtonAssignment
                || touchpadButtonSettings.sLeftButtonExePath != CurrentTouchpadButton.sLeftButtonExePath)
            {
                if (SaveButtonAssignment((int)DeviceProperty.DP_LeftButton, touchpadButtonSettings.iLeftButtonAssignment, m_sRegistryTouchpadPluginConfig, REGID_LEFTBUTTON_RUNAPP, touchpadButtonSettings.sLeftButtonExePath))
                {
                    CurrentTouchpadButton.iLeftButtonAssignment = touchpadButtonSettings.iLeftButtonAssignment;
                    CurrentTouchpadButton.sLeftButtonExePath = touchpadButtonSettings.sLeftButtonExePath;
                }
            }

            // The right button follows the same omni-mode choice as the reader.
            if (touchpadButtonSettings.iRightButtonAssignment != CurrentTouchpadButton.iRightButtonAssignment
                || touchpadButtonSettings.sRightButtonExePath != CurrentTouchpadButton.sRightButtonExePath)
            {
                bool bResult = IsClickpadOmniMode()
                    ? SaveButtonAssignment((int)DeviceProperty.DP_RightButtonEx, touchpadButtonSettings.iRightButtonAssignment, m_sRegistryTouchpadPluginConfig, REGID_EX4BUTTON_RUNAPP, touchpadButtonSettings.sRightButtonExePath)
                    : SaveButtonAssignment((int)DeviceProperty.DP_RightButton, touchpadButtonSettings.iRightButtonAssignment, m_sRegistryTouchpadPluginConfig, REGID_RIGHTBUTTON_RUNAPP, touchpadButtonSettings.sRightButtonExePath);
                if (bResult)
                {
                    CurrentTouchpadButton.iRightButtonAssignment = touchpadButtonSettings.iRightButtonAssignment;
                    CurrentTouchpadButton.sRightButtonExePath = touchpadButtonSettings.sRightButtonExePath;
                }
            }

            if (touchpadButtonSettings.iMiddleButtonAssignment != CurrentTouchpadButton.iMiddleButtonAssignment
                || touchpadButtonSettings.sMiddleButtonExePath != CurrentTouchpadButton.sMiddleButtonExePath)
            {
                if (SaveButtonAssignment((int)DeviceProperty.DP_MiddleButton, touchpadButtonSettings.iMiddleButtonAssignment, m_sRegistryTouchpadPluginConfig, REGID_MIDDLEBUTTON_RUNAPP, touchpadButtonSettings.sMiddleButtonExePath))
                {
                    CurrentTouchpadButton.iMiddleButtonAssignment = touchpadButtonSettings.iMiddleButtonAssignment;
                    CurrentTouchpadButton.sMiddleButtonExePath = touchpadButtonSettings.sMiddleButtonExePath;
                }
            }

            if (touchpadButtonSettings.bThreeButtonTouchpad != CurrentTouchpadButton.bThreeButtonTouchpad)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad, Conversion.ToInt(touchpadButtonSettings.bThreeButtonTouchpad));
                if (bResult)
                {
                    CurrentTouchpadButton.bThreeButtonTouchpad = touchpadButtonSettings.bThreeButtonTouchpad;
                }
            }

            // Two-finger click on makes the two-finger press open the shortcut menu; off makes it
            // do nothing.
            if (touchpadButtonSettings.bTwoFingerClickShortcut != CurrentTouchpadButton.bTwoFingerClickShortcut)
            {
                touchpadButtonSettings.iTwoFingerClickActionAssignment = touchpadButtonSettings.bTwoFingerClickShortcut ? (int)ClickActionType.ShortcutMenu : (int)ClickActionType.DoNothing;
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FingerClickAction, touchpadButtonSettings.iTwoFingerClickActionAssignment);
                if (bResult)
                {
                    CurrentTouchpadButton.bTwoFingerClickShortcut = touchpadButtonSettings.bTwoFingerClickShortcut;
                    CurrentTouchpadButton.iTwoFingerClickActionAssignment = touchpadButtonSettings.iTwoFingerClickActionAssignment;
                }
            }

            if (touchpadButtonSettings.bDisableNavigationInButtonZoneOn != CurrentTouchpadButton.bDisableNavigationInButtonZoneOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_DisableNavigationInButtonZone, Conversion.ToInt(touchpadButtonSettings.bDisableNavigationInButtonZoneOn));
                if (bResult)
                {
                    CurrentTouchpadButton.bDisableNavigationInButtonZoneOn = touchpadButtonSettings.bDisableNavigationInButtonZoneOn;
                }
            }

            // When bIsPersist is false, the device change stays uncommitted; the system
            // double-click time set above has already been applied.
            if (bIsPersist)
            {
                PersistState();
            }
        }

        /// <summary>
        /// Sets the system double-click time and the selected device's double-click property from
        /// a slider value. True when the device property was written.
        /// </summary>
        private bool SetDoubleClickSpeed(double dDoubleClickSpeed)
        {
            // In Taskbar Utility English-US locale, doubleclick speed = 1100 - m_dDoubleClickSpeed
            int iValue = 1100 - (int)dDoubleClickSpeed;

            try
            {
                // Sets the system double-click time first. Slider 600 becomes 500 ms, passed
                // in uParam. An exception here is logged, and the device property below is
                // still written.
                SystemParametersInfo(SPI_SETDOUBLECLICKTIME, iValue, String.Empty, 1);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("{0} - {1}", "SetDoubleClickTime", ex.Message));
            }

            // Driver behaviour changed in SCR2193581 so reverting to setting
            // property directly again.  PersistState still required when
            // committing change.
            return SetProperty(m_synDevice, (int)DeviceProperty.DP_DoubleClickSpeed, iValue);
        }

        /// <summary>
        /// Writes a button assignment to the selected device and, when the assignment is Run, the
        /// program to run under the device's plug-in key. True when both writes succeeded.
        /// </summary>
        private bool SaveButtonAssignment(int iDeviceProperty, int iAssignment, string sPlugInConfig, string sRunAppName, string sExePath)
        {
            bool bResult = SetProperty(m_synDevice, iDeviceProperty, iAssignment);
            if (bResult && iAssignment == (int)ClickActionType.Run)
            {
                bResult = SetValueToRegistry(sPlugInConfig, sRunAppName, sExePath ?? string.Empty);
            }
            return bResult;
        }
        #endregion Touchpad1 - TouchpadButtonSettings

        #region Touchpad1 - MouseSettings

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadButtonSettings"></param>
        internal void SaveTouchpadLeftHandedSettings(TouchpadButton touchpadButtonSettings)
        {
            // Only the handedness field is used. It is acted on only when it differs from the
            // snapshot.
            SelectDevice(m_iTouchpad);

            if (touchpadButtonSettings.bRightHanded != CurrentTouchpadButton.bRightHanded)
            {
                // The buttons are swapped first. The reverse scrolling property is written only
                // when the swap reports success, and SwapButton as shown always returns true.
                bool bResult = SwapButton();
                if (bResult)
                {
                    bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ReverseScrollingPanningEnable, Conversion.ToInt(touchpadButtonSettings.bRightHanded));
                }

                // The snapshot follows only the result of the property write, so a failed write is
                // attempted again on the next call.
                if (bResult)
                {
                    CurrentTouchpadButton.bRightHanded = touchpadButtonSettings.bRightHanded;
                }
            }

            // Ignore 'bIsPersist' it must always persist with left handed.
            PersistState();
        }

        /// <summary>
        /// Reports true whatever the individual property writes return. It is also callable on its
        /// own, and each call mirrors the button layout once more.
        /// </summary>
        internal bool SwapButton()
        {
            if (IsClickpadOmniMode())
            {
                // -1 widened to long, used as the "no coordinate" marker. A failed GetProperty
                // also returns -1, so an unreadable zone value looks unset.
                long iButtonNULL = unchecked((int)0xFFFFFFFF);
                // Zone 1 holds the left button and zone 4 the right. Each has an X and a Y
                // coordinate, and normally exactly one of them is set.
                long L1x = GetProperty(m_synDevice, (int)DeviceProperty.DP_Zone1X);
                long L1y = GetProperty(m_synDevice, (int)DeviceProperty.DP_Zone1Y);
                long R1x = GetProperty(m_synDevice, (int)DeviceProperty.DP_Zone4X);
                long R1y = GetProperty(m_synDevice, (int)DeviceProperty.DP_Zone4Y);

                // Case where L1 has an X only. Its distance from XMax moves to an offset past
                // YMax: with XMax 6000, YMax 4000 and L1x 3000, delta is 3000 and L1y becomes
                // 7000. R1y 4500 gives delta 500, and R1x becomes 5500.
                if (L1x != iButtonNULL && L1y == iButtonNULL)
                {
                    long delta = Math.Abs(GetProperty(m_synDevice, (int)DeviceProperty.DP_XMax) - L1x);
                    L1x = iButtonNULL;
                    L1y = GetProperty(m_synDevice, (int)DeviceProperty.DP_YMax) + delta;
                    if (R1y != iButtonNULL)
                    {
                        delta = Math.Abs(R1y - GetProperty(m_synDevice, (int)DeviceProperty.DP_YMax));
                        R1y = iButtonNULL;
                        R1x = GetProperty(m_synDevice, (int)DeviceProperty.DP_XMax) - delta;
                    }
                }
                else if (L1x == iButtonNULL && L1y != iButtonNULL)
                {
                    // Reverse case, which undoes the one above. With L1y 7000 and YMax 4000, delta
                    // is 3000 and L1x becomes 6000 - 3000 = 3000. R1x 5500 becomes R1y 4000 + 500
                    // = 4500.
                    long delta = Math.Abs(L1y - GetProperty(m_synDevice, (int)DeviceProperty.DP_YMax));
                    L1x = GetProperty(m_synDevice, (int)DeviceProperty.DP_XMax) - delta;
                    L1y = iButtonNULL;
                    if (R1x != iButtonNULL)
                    {
                        delta = Math.Abs(GetProperty(m_synDevice, (int)DeviceProperty.DP_XMax) - R1x);
                        R1x = iButtonNULL;
                        R1y = GetProperty(m_synDevice, (int)DeviceProperty.DP_YMax) + delta;
                    }
                }

                // All four values are written back even when neither case matched, for example
                // both coordinates set or both unset; the zones then stay as they were.
                SetProperty(m_synDevice, (int)DeviceProperty.DP_Zone1X, (int)L1x);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_Zone1Y, (int)L1y);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_Zone4X, (int)R1x);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_Zone4Y, (int)R1y);
            }
            else
            {
                // Without omni mode the plain left and right assignments are exchanged. Both are
                // read before either is written, so neither value is lost.
                long iTemp = GetProperty(m_synDevice, (int)DeviceProperty.DP_RightButton);
                long iCurrentLeftButtonValue = GetProperty(m_synDevice, (int)DeviceProperty.DP_LeftButton);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_RightButton, (int)iCurrentLeftButtonValue);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_LeftButton, (int)iTemp);
            }

            return true;
        }
        #endregion Touchpad1 - TouchpadButtonSettings

        #region Touchpad1 - TouchpadGestureSettings

        /// <summary>
        /// Gets the touchpad gesture settings.
        /// </summary>
        /// <returns>The current Touchpad Gesture settings.</returns>
        internal TouchpadGestureSettings GetTouchpadGestureSettings()
        {
            // Every raw flag word is kept on the returned object, because the gesture save edits
            // these integers and writes them back whole.
            SelectDevice(m_iTouchpad);

            TouchpadGestureSettings currentTouchpadGestureSettings = new TouchpadGestureSettings();

            // All reads below follow SelectDevice. A failed read stores -1, which the flag tests
            // then treat as a value with every bit set.
            currentTouchpadGestureSettings.i2FHorizontalScrollingFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FHorizontalScrollingFlags);
            currentTouchpadGestureSettings.i2FVerticalScrollingFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FVerticalScrollingFlags);
            currentTouchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx);
            currentTouchpadGestureSettings.bFlickOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_FlickZoomEnable));
            currentTouchpadGestureSettings.iPinchFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FPinchFlags);
            currentTouchpadGestureSettings.bQuickLaunchOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_QuickLaunch));
            currentTouchpadGestureSettings.iDisableGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_DisableGesture);
            currentTouchpadGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);
            // The scroll speed comes from the X distance-per-click only. The save writes the same
            // value to both X and Y.
            currentTouchpadGestureSettings.dPanScrollSpeed = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FDistancePerClickX);
            currentTouchpadGestureSettings.sMultiFingerPressExePathString = GetValueFromRegistry(m_sRegistryTouchpadPluginConfig, REGID_THREEFINGERPRESS_RUNAPP);
            currentTouchpadGestureSettings.iTwistConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_3FingerTwistConfig);
            currentTouchpadGestureSettings.i4FingerVerticalConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_4FingerVerticalConfig);
            currentTouchpadGestureSettings.i4FingerHorizontalConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_4FingerHorizontalConfig);
            currentTouchpadGestureSettings.i3FingerVerticalConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_3FingerVerticalConfig);
            currentTouchpadGestureSettings.i3FingerHorizontalConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_3FingerHorizontalConfig);
            currentTouchpadGestureSettings.b3FingerSwipeLR = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable));
            currentTouchpadGestureSettings.iGestures = GetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures);

            // Check PAN/SCROLL
            currentTouchpadGestureSettings.bPanScrollEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.i2FHorizontalScrollingFlags, (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE);

            // Check GLIDE
            if (Conversion.GetFlagValue(currentTouchpadGestureSettings.i2FHorizontalScrollingFlags, (int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING)
                || Conversion.GetFlagValue(currentTouchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx, (int)DP2FingerSliderZoneConfigFlagsEx.SLIDER_COASTING))
            {
                // Glide counts as on when either coasting flag is set. When neither is set, the
                // field keeps its initial value on the new object.
                currentTouchpadGestureSettings.bInertialPanScrollEnabled = true;
            }

            // The pinch boolean is derived from the same flag bit that the save later sets or
            // clears.
            currentTouchpadGestureSettings.bPinchZoomEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.iPinchFlags, (int)DP2FPinchFlags.FLAG_2FPINCH_ENABLE);

            // The three-finger press action comes from the current-user SynTP key. When no value
            // is saved there, the local-machine SynTP\Defaults value is used.
            currentTouchpadGestureSettings.iMultiFingerPressAssignment = GetIntValueFromRegistry(m_sRegistryTouchpadSynTP, REGID_THREEFINGERPRESS_PLUGINACTIONID, REGID_SYNTP_DEFAULT, REGID_THREEFINGERPRESS_PLUGINACTIONID);

            // The rotate boolean is derived from the enable bit of the twist configuration.
            currentTouchpadGestureSettings.bRotateEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.iTwistConfig, (int)DP3FingerTwistConfig.FLAG_3FTWIST_ENABLE);

            // Whether Gestures is enabled = DP_DISABLEGESTURE & 0x00000002 (bit 1). If set, disable!
            currentTouchpadGestureSettings.bGesturesEnabled = !Conversion.GetFlagValue(currentTouchpadGestureSettings.iDisableGesture, (int)DPDisableGestureFlags.FLAG_DISABLEGESTURE);

            // 4-Finger Swipe Up
            //    Enabled = DP_4FINGERVERTICALCONFIG & 0x00000001 (bit 0) && DP_CLICKPAD_4FINGER_COAST_U_PAD == 1!
            currentTouchpadGestureSettings.b4FingerSwipeUp = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastUMutual))
                                                            && Conversion.GetFlagValue(currentTouchpadGestureSettings.i4FingerVerticalConfig, (int)DP4FingerVerticalConfig.FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL);

            // 4-Finger Swipe Down
            //    Enabled = DP_4FINGERVERTICALCONFIG & 0x00000001 (bit 0) && DP_CLICKPAD_4FINGER_COAST_D_PAD == 1!
            currentTouchpadGestureSettings.b4FingerSwipeDown = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual))
                                                            && Conversion.GetFlagValue(currentTouchpadGestureSettings.i4FingerVerticalConfig, (int)DP4FingerVerticalConfig.FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL);

            // 3-Finger Swipe Up
            //    Enabled = DP_MultiFinger3FingerClickWeight != 0 AND DP_ClickpadOmni_3FingerCoastUMutual == 1
            currentTouchpadGestureSettings.b3FingerSwipeUp = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastUMutual))
                                                            && Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFinger3FingerClickWeight));

            // 3-Finger Swipe Down
            //    Enabled = DP_MultiFinger3FingerClickWeight != 0 AND DP_ClickpadOmni_3FingerCoastDMutual == 1
            currentTouchpadGestureSettings.b3FingerSwipeDown = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastDMutual))
                                                            && Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFinger3FingerClickWeight));

            // 3-Finger Swipe L/R
            //    Enabled = DP_ClickpadOmni_3FingerCoastEnable == 1
            currentTouchpadGestureSettings.b3FingerSwipeLR = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable));

            // 4-Finger Swipe L/R
            // Enabled = DP_4FINGERHORIZONTALCONFIG & 0x00000001 (bit 0)
            currentTouchpadGestureSettings.b4FingerSwipeLR = Conversion.GetFlagValue(currentTouchpadGestureSettings.i4FingerHorizontalConfig, (int)DP4FingerHorizontalConfig.FLAG_4FINGERHORIZONTALCONFIG_SWIPE);

            // One-Finger Select Enabled
            currentTouchpadGestureSettings.b1FSelectEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.iGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP);

            // One-Finger Activate Enabled
            // NOT DP_1FGESTURES & FLAG_ACTIVATE (bit 9)
            currentTouchpadGestureSettings.b1FActivateEnabled = !Conversion.GetFlagValue(currentTouchpadGestureSettings.iGestures, (int)DP1FGestures.FLAG_ACTIVATE);

            // One-Finger Drag Enabled
            // DP_1FGESTURES & FLAG_DEFAULT_DRAG (bit 1)
            currentTouchpadGestureSettings.b1FDragEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.iGestures, (int)DP1FGestures.FLAG_DEFAULT_DRAG);

            // Two-Finger Press Enabled
            // DP_MultiFingerGestures & FLAG_ENABLE_2F_OR_MORE_PRESS (bit 9) - 2-Finger Press On if 1
            currentTouchpadGestureSettings.b2FPopupEnabled = Conversion.GetFlagValue(currentTouchpadGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS);

            // DP_2FScrollReverse - the pad scrolls reversed if 1. The pages show b2FScrollReversed negated
            // as "Reverse scrolling direction", so it holds the inverse of the flag.
            currentTouchpadGestureSettings.b2FScrollReversed = !Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_2FScrollReverse));
            currentTouchpadGestureSettings.iMultiFingerTapFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerTapFlags);
            currentTouchpadGestureSettings.b4FingerSwipeLREnabled = Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_4FingerSwipeLRSupported));
            SetTapAndEdgeSwipes(currentTouchpadGestureSettings);

            //Save current state when opening window
            SetCurrentTouchpadGesture(currentTouchpadGestureSettings);

            // Returned after the snapshot copy above, so the snapshot and the returned object
            // start out with equal values.
            return currentTouchpadGestureSettings;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadGesture"></param>
        private void SetCurrentTouchpadGesture(TouchpadGestureSettings touchpadGesture)
        {
            // Copies the raw flag words along with the booleans. The save compares the booleans,
            // the scroll speed, the three-finger press action and path and the tap flags.
            CurrentTouchpadGestureSettings.bGesturesEnabled = touchpadGesture.bGesturesEnabled;
            CurrentTouchpadGestureSettings.bFlickOn = touchpadGesture.bFlickOn;
            CurrentTouchpadGestureSettings.bInertialPanScrollEnabled = touchpadGesture.bInertialPanScrollEnabled;
            CurrentTouchpadGestureSettings.bPanScrollEnabled = touchpadGesture.bPanScrollEnabled;
            CurrentTouchpadGestureSettings.bPinchZoomEnabled = touchpadGesture.bPinchZoomEnabled;
            CurrentTouchpadGestureSettings.bQuickLaunchOn = touchpadGesture.bQuickLaunchOn;
            CurrentTouchpadGestureSettings.bRotateEnabled = touchpadGesture.bRotateEnabled;
            CurrentTouchpadGestureSettings.dPanScrollSpeed = touchpadGesture.dPanScrollSpeed;
            CurrentTouchpadGestureSettings.iMultiFingerPressAssignment = touchpadGesture.iMultiFingerPressAssignment;
            CurrentTouchpadGestureSettings.sMultiFingerPressExePathString = touchpadGesture.sMultiFingerPressExePathString;

            CurrentTouchpadGestureSettings.i2FHorizontalScrollingFlags = touchpadGesture.i2FHorizontalScrollingFlags;
            CurrentTouchpadGestureSettings.i2FVerticalScrollingFlags = touchpadGesture.i2FVerticalScrollingFlags;
            CurrentTouchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            CurrentTouchpadGestureSettings.iDisableGesture = touchpadGesture.iDisableGesture;
            CurrentTouchpadGestureSettings.iPinchFlags = touchpadGesture.iPinchFlags;
            CurrentTouchpadGestureSettings.iTwistConfig = touchpadGesture.iTwistConfig;
            CurrentTouchpadGestureSettings.i4FingerHorizontalConfig = touchpadGesture.i4FingerHorizontalConfig;
            CurrentTouchpadGestureSettings.i4FingerVerticalConfig = touchpadGesture.i4FingerVerticalConfig;
            CurrentTouchpadGestureSettings.b4FingerSwipeDown = touchpadGesture.b4FingerSwipeDown;
            CurrentTouchpadGestureSettings.b4FingerSwipeUp = touchpadGesture.b4FingerSwipeUp;
            CurrentTouchpadGestureSettings.b4FingerSwipeLR = touchpadGesture.b4FingerSwipeLR;
            CurrentTouchpadGestureSettings.b3FingerSwipeUp = touchpadGesture.b3FingerSwipeUp;
            CurrentTouchpadGestureSettings.b3FingerSwipeDown = touchpadGesture.b3FingerSwipeDown;
            CurrentTouchpadGestureSettings.b3FingerSwipeLR = touchpadGesture.b3FingerSwipeLR;
            CurrentTouchpadGestureSettings.iGestures = touchpadGesture.iGestures;
            CurrentTouchpadGestureSettings.b1FDragEnabled = touchpadGesture.b1FDragEnabled;
            CurrentTouchpadGestureSettings.b1FSelectEnabled = touchpadGesture.b1FSelectEnabled;
            CurrentTouchpadGestureSettings.b1FActivateEnabled = touchpadGesture.b1FActivateEnabled;
            CurrentTouchpadGestureSettings.iMultiFingerGesture = touchpadGesture.iMultiFingerGesture;
            CurrentTouchpadGestureSettings.b2FPopupEnabled = touchpadGesture.b2FPopupEnabled;
            CurrentTouchpadGestureSettings.b2FScrollReversed = touchpadGesture.b2FScrollReversed;
            CurrentTouchpadGestureSettings.iMultiFingerTapFlags = touchpadGesture.iMultiFingerTapFlags;
            CurrentTouchpadGestureSettings.b3FingerTap = touchpadGesture.b3FingerTap;
            CurrentTouchpadGestureSettings.b4FingerTap = touchpadGesture.b4FingerTap;
            CurrentTouchpadGestureSettings.b4FingerSwipeLREnabled = touchpadGesture.b4FingerSwipeLREnabled;
            CurrentTouchpadGestureSettings.bLeftEdgeSwipeOn = touchpadGesture.bLeftEdgeSwipeOn;
            CurrentTouchpadGestureSettings.bRightEdgeSwipeOn = touchpadGesture.bRightEdgeSwipeOn;
            CurrentTouchpadGestureSettings.bTopEdgeSwipeOn = touchpadGesture.bTopEdgeSwipeOn;
        }

        /// <summary>
        /// Derives the three- and four-finger taps from the tap flags, and the edge swipes from the
        /// zone bits of the multi-finger word. The top switch stands for the top and bottom edges
        /// together, as on the edge-swipe page.
        /// </summary>
        private static void SetTapAndEdgeSwipes(TouchpadGestureSettings touchpadGesture)
        {
            touchpadGesture.b3FingerTap = Conversion.GetFlagValue(touchpadGesture.iMultiFingerTapFlags, (int)DPMultiFingerTapFlags.FLAG_3FINGER_TAP);
            touchpadGesture.b4FingerTap = Conversion.GetFlagValue(touchpadGesture.iMultiFingerTapFlags, (int)DPMultiFingerTapFlags.FLAG_4FINGER_TAP);
            touchpadGesture.bLeftEdgeSwipeOn = Conversion.GetFlagValue(touchpadGesture.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE);
            touchpadGesture.bRightEdgeSwipeOn = Conversion.GetFlagValue(touchpadGesture.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE);
            touchpadGesture.bTopEdgeSwipeOn = Conversion.GetFlagValue(touchpadGesture.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE)
                                              && Conversion.GetFlagValue(touchpadGesture.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE);
        }

        /// <summary>
        /// Only the four edge booleans are copied into the snapshot; the raw flag word is not
        /// stored there.
        /// </summary>
        private void SetCurrentTouchpadMetroUIGesture(TouchpadMetroUIGestureSettings touchpadMetroUIGesture)
        {
            CurrentTouchpadMetroUIGestureSettings.bTopEdgeSwipeOn = touchpadMetroUIGesture.bTopEdgeSwipeOn;
            CurrentTouchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = touchpadMetroUIGesture.bLeftEdgeSwipeOn;
            CurrentTouchpadMetroUIGestureSettings.bRightEdgeSwipeOn = touchpadMetroUIGesture.bRightEdgeSwipeOn;
            CurrentTouchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = touchpadMetroUIGesture.bBottomEdgeSwipeOn;
        }

        /// <summary>
        /// Gets the default touchpad gesture settings.
        /// </summary>
        /// <returns>The default Touchpad Gesture settings.</returns>
        internal TouchpadGestureSettings GetDefaultTouchpadGestureSettings()
        {
            // Builds gesture defaults from the driver's default values. The three-finger press
            // entries come from the local-machine defaults keys.
            SelectDevice(m_iTouchpad);

            TouchpadGestureSettings touchpadGesture = new TouchpadGestureSettings();

            // Each default read returns -1 on failure, the same as the current-value readers.
            touchpadGesture.i2FHorizontalScrollingFlags = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FHorizontalScrollingFlags);
            touchpadGesture.i2FVerticalScrollingFlags = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FVerticalScrollingFlags);
            touchpadGesture.i2FingerSliderZoneConfigFlagsEx = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx);
            touchpadGesture.bFlickOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_FlickZoomEnable));
            touchpadGesture.iPinchFlags = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FPinchFlags);
            touchpadGesture.bQuickLaunchOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_QuickLaunch));
            touchpadGesture.iDisableGesture = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_DisableGesture);
            touchpadGesture.iMultiFingerGesture = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);
            touchpadGesture.dPanScrollSpeed = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FDistancePerClickX);
            touchpadGesture.iTwistConfig = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_3FingerTwistConfig);
            touchpadGesture.i4FingerHorizontalConfig = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_4FingerHorizontalConfig);
            touchpadGesture.i4FingerVerticalConfig = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_4FingerVerticalConfig);
            // The one-finger gesture word feeds the select, drag and activate booleans derived
            // below.
            touchpadGesture.iGestures = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_1FGestures);

            // Check PAN/SCROLL
            touchpadGesture.bPanScrollEnabled = Conversion.GetFlagValue(touchpadGesture.i2FHorizontalScrollingFlags, (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE);

            // Check GLIDE
            if (Conversion.GetFlagValue(touchpadGesture.i2FHorizontalScrollingFlags, (int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING)
                || Conversion.GetFlagValue(touchpadGesture.i2FingerSliderZoneConfigFlagsEx, (int)DP2FingerSliderZoneConfigFlagsEx.SLIDER_COASTING))
            {
                // Same glide rule as the current-value reader: either coasting bit counts as on.
                touchpadGesture.bInertialPanScrollEnabled = true;
            }

            // Pinch and rotate defaults are derived from their enable bits, the same way as the
            // current values.
            touchpadGesture.bPinchZoomEnabled = Conversion.GetFlagValue(touchpadGesture.iPinchFlags, (int)DP2FPinchFlags.FLAG_2FPINCH_ENABLE);

            touchpadGesture.bRotateEnabled = Conversion.GetFlagValue(touchpadGesture.iTwistConfig, (int)DP3FingerTwistConfig.FLAG_3FTWIST_ENABLE);

            // Whether Gestures is enabled = DP_DISABLEGESTURE & 0x00000002 (bit 1). If set, disable!
            touchpadGesture.bGesturesEnabled = !Conversion.GetFlagValue(touchpadGesture.iDisableGesture, (int)DPDisableGestureFlags.FLAG_DISABLEGESTURE);

            // 4-Finger Swipe Up
            //    Enabled = DP_4FINGERVERTICALCONFIG & 0x00000001 (bit 0) && DP_CLICKPAD_4FINGER_COAST_U_PAD == 1!
            touchpadGesture.b4FingerSwipeUp = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastUMutual))
                                                            && Conversion.GetFlagValue(touchpadGesture.i4FingerVerticalConfig, (int)DP4FingerVerticalConfig.FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL);

            // 4-Finger Swipe Down
            //    Enabled = DP_4FINGERVERTICALCONFIG & 0x00000001 (bit 0) && DP_CLICKPAD_4FINGER_COAST_D_PAD == 1!
            touchpadGesture.b4FingerSwipeDown = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual))
                                                            && Conversion.GetFlagValue(touchpadGesture.i4FingerVerticalConfig, (int)DP4FingerVerticalConfig.FLAG_4FINGERVERTICALCONFIG_VERTICAL_SCROLL);

            // 3-Finger Swipe Up
            //    Enabled = DP_MultiFinger3FingerClickWeight != 0 AND DP_ClickpadOmni_3FingerCoastUMutual == 1
            touchpadGesture.b3FingerSwipeUp = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastUMutual))
                                                            && Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MultiFinger3FingerClickWeight));

            // 3-Finger Swipe Down
            //    Enabled = DP_MultiFinger3FingerClickWeight != 0 AND DP_ClickpadOmni_3FingerCoastDMutual == 1
            touchpadGesture.b3FingerSwipeDown = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastDMutual))
                                                            && Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MultiFinger3FingerClickWeight));

            // 3-Finger Swipe L/R
            //    Enabled = DP_ClickpadOmni_3FingerCoastEnable == 1
            touchpadGesture.b3FingerSwipeLR = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable));

            // One-Finger Select Enabled
            touchpadGesture.b1FSelectEnabled = Conversion.GetFlagValue(touchpadGesture.iGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP);

            // One-Finger Drag Enabled
            // DP_1FGESTURES & FLAG_DEFAULT_DRAG (bit 1)
            touchpadGesture.b1FDragEnabled = Conversion.GetFlagValue(touchpadGesture.iGestures, (int)DP1FGestures.FLAG_DEFAULT_DRAG);

            // 4-Finger Swipe L/R
            // Enabled = DP_4FINGERHORIZONTALCONFIG & 0x00000001 (bit 0)
            touchpadGesture.b4FingerSwipeLR = Conversion.GetFlagValue(touchpadGesture.i4FingerHorizontalConfig, (int)DP4FingerHorizontalConfig.FLAG_4FINGERHORIZONTALCONFIG_SWIPE);

            // One-Finger Activate Enabled
            // NOT DP_1FGESTURES & FLAG_ACTIVATE (bit 9)
            touchpadGesture.b1FActivateEnabled = !Conversion.GetFlagValue(touchpadGesture.iGestures, (int)DP1FGestures.FLAG_ACTIVATE);

            // 3-Finger Press Action reads from Welberex\SynTP
            touchpadGesture.iMultiFingerPressAssignment = GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, REGID_THREEFINGERPRESS_PLUGINACTIONID);

            // 3-Finger Press Action reads from Welberex\SynTPEnh
            touchpadGesture.sMultiFingerPressExePathString = GetValueFromLocalMachineRegistry(REGID_SYNTP_PLUGINCONFIG_DEFAULT, REGID_THREEFINGERPRESS_RUNAPP);

            // Two-Finger Press Enabled
            touchpadGesture.b2FPopupEnabled = Conversion.GetFlagValue(touchpadGesture.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS);

            touchpadGesture.b2FScrollReversed = !Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_2FScrollReverse));
            touchpadGesture.iMultiFingerTapFlags = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MultiFingerTapFlags);
            // A capability of the pad, which has no default of its own.
            touchpadGesture.b4FingerSwipeLREnabled = Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_4FingerSwipeLRSupported));
            SetTapAndEdgeSwipes(touchpadGesture);

            // The snapshot is not updated. Saving these defaults writes only the fields that
            // differ from the last values read from the device.
            return touchpadGesture;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadGestureSettings"></param>
        /// <param name="bIsPersist"></param>
        internal void SaveTouchpadSettings(TouchpadGestureSettings touchpadGestureSettings, bool bIsPersist = true)
        {
            // Each block below compares one field with the snapshot and writes only on a
            // difference. The snapshot field changes only after a successful write. Most blocks
            // edit the raw flag words on the caller's object, so that object is changed by the
            // call.
            SelectDevice(m_iTouchpad);

            // Whether Gestures is enabled = DP_DISABLEGESTURE & 0x00000002 (bit 1). If set, disable!
            if (touchpadGestureSettings.bGesturesEnabled != CurrentTouchpadGestureSettings.bGesturesEnabled)
            {
                // Only the disable bit of the caller's word changes; the other bits are written
                // back as read. For example, 0x2 becomes 0 when gestures are turned on.
                if (touchpadGestureSettings.bGesturesEnabled)
                {
                    touchpadGestureSettings.iDisableGesture &= ~(int)DPDisableGestureFlags.FLAG_DISABLEGESTURE;   // clear bit (bit1)
                }
                else
                {
                    touchpadGestureSettings.iDisableGesture |= (int)DPDisableGestureFlags.FLAG_DISABLEGESTURE;   // set bit (bit1)
                }

                // The whole disable-gesture word is written in one call.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_DisableGesture, touchpadGestureSettings.iDisableGesture);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bGesturesEnabled = touchpadGestureSettings.bGesturesEnabled;
                }
            }

            // Flick Enabled
            if (touchpadGestureSettings.bFlickOn != CurrentTouchpadGestureSettings.bFlickOn)
            {
                // Flick is a plain on/off property and needs no bit editing.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_FlickZoomEnable, Conversion.ToInt(touchpadGestureSettings.bFlickOn));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bFlickOn = touchpadGestureSettings.bFlickOn;
                }
            }

            // Four-Finger Swipe Up Enabled
            if (touchpadGestureSettings.b4FingerSwipeUp != CurrentTouchpadGestureSettings.b4FingerSwipeUp)
            {
                bool bResult;
                // The four-finger up-swipe property is written as 1 or 0 directly. The vertical
                // configuration flag, which the reader also requires, is not changed here.
                if (touchpadGestureSettings.b4FingerSwipeUp)
                {
                    bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastUMutual, 1);
                }
                else
                {
                    bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastUMutual, 0);
                }

                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b4FingerSwipeUp = touchpadGestureSettings.b4FingerSwipeUp;
                }
            }

            // Four-Finger Swipe Down Enabled
            if (touchpadGestureSettings.b4FingerSwipeDown != CurrentTouchpadGestureSettings.b4FingerSwipeDown)
            {
                bool bResult;
                // Mirrors the swipe-up block for the down direction, writing 1 or 0 to its own
                // property.
                if (touchpadGestureSettings.b4FingerSwipeDown)
                {
                    bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual, 1);
                }
                else
                {
                    bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_4FingerCoastDMutual, 0);
                }

                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b4FingerSwipeDown = touchpadGestureSettings.b4FingerSwipeDown;
                }
            }

            // Four-Finger Swipe LR Enabled
            if (touchpadGestureSettings.b4FingerSwipeLR != CurrentTouchpadGestureSettings.b4FingerSwipeLR)
            {
                // Only the swipe bit of the horizontal configuration word changes; the other bits
                // are kept.
                if (touchpadGestureSettings.b4FingerSwipeLR)
                {
                    touchpadGestureSettings.i4FingerHorizontalConfig |= (int)DP4FingerHorizontalConfig.FLAG_4FINGERHORIZONTALCONFIG_SWIPE;   // set bit (bit 0)
                }
                else
                {
                    touchpadGestureSettings.i4FingerHorizontalConfig &= ~(int)DP4FingerHorizontalConfig.FLAG_4FINGERHORIZONTALCONFIG_SWIPE;   // clear bit (bit 0)
                }

                // The whole horizontal configuration word is written. The snapshot follows on
                // success.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_4FingerHorizontalConfig, touchpadGestureSettings.i4FingerHorizontalConfig);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b4FingerSwipeLR = touchpadGestureSettings.b4FingerSwipeLR;
                }
            }

            // Pan/Scroll Enabled
            if (touchpadGestureSettings.bPanScrollEnabled != CurrentTouchpadGestureSettings.bPanScrollEnabled)
            {
                // The same two horizontal-flag bits are set or cleared in both the horizontal and
                // the vertical words, so both scroll directions switch together.
                if (touchpadGestureSettings.bPanScrollEnabled)
                {
                    touchpadGestureSettings.i2FHorizontalScrollingFlags |= (int)DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE;   // set bits (bit 0 & bit 25)
                    touchpadGestureSettings.i2FVerticalScrollingFlags |= (int)DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE;     // set bits (bit 0 & bit 25)
                }
                else
                {
                    touchpadGestureSettings.i2FHorizontalScrollingFlags &= ~((int)DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE);   // clear bits (bit 0 & bit 25)
                    touchpadGestureSettings.i2FVerticalScrollingFlags &= ~((int)DP2FHorizontalScrollingFlags.BIT_MFHSCROLLING_ENABLE | (int)DP2FHorizontalScrollingFlags.BIT_EDGE_CLOSE_MOTION_ENABLE);    // clear bits (bit 0 & bit 25)
                }
                // Both words are written, but bResult holds only the horizontal write. That last
                // call alone decides whether the snapshot changes.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FVerticalScrollingFlags, touchpadGestureSettings.i2FVerticalScrollingFlags);
                bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FHorizontalScrollingFlags, touchpadGestureSettings.i2FHorizontalScrollingFlags);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bPanScrollEnabled = touchpadGestureSettings.bPanScrollEnabled;
                }
            }

            // Inertial Pan/Scroll (Glide) Enabled
            if (touchpadGestureSettings.bInertialPanScrollEnabled != CurrentTouchpadGestureSettings.bInertialPanScrollEnabled)
            {
                // Glide touches three words: coasting in both scroll words and the slider coasting
                // bit in the slider configuration. The reader treats either of these as on.
                if (touchpadGestureSettings.bInertialPanScrollEnabled)
                {
                    touchpadGestureSettings.i2FHorizontalScrollingFlags |= (int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING;   // set bit (bit 2)
                    touchpadGestureSettings.i2FVerticalScrollingFlags |= (int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING;     // set bit (bit 2)
                    touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx |= (int)DP2FingerSliderZoneConfigFlagsEx.SLIDER_COASTING;   // set bit (bit 0)
                }
                else
                {
                    touchpadGestureSettings.i2FHorizontalScrollingFlags &= ~((int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING);   // clear bit (bit 2)
                    touchpadGestureSettings.i2FVerticalScrollingFlags &= ~((int)DP2FHorizontalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING);     // clear bit (bit 2)
                    touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx &= ~((int)DP2FingerSliderZoneConfigFlagsEx.SLIDER_COASTING);   // clear bit (bit 0)
                }

                // Three writes. The snapshot follows the result of the slider write, the last one.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FVerticalScrollingFlags, touchpadGestureSettings.i2FVerticalScrollingFlags);
                bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FHorizontalScrollingFlags, touchpadGestureSettings.i2FHorizontalScrollingFlags);
                bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FingerSliderZoneConfigFlagsEx, touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bInertialPanScrollEnabled = touchpadGestureSettings.bInertialPanScrollEnabled;
                }
            }

            // PanScrollSpeed
            if (touchpadGestureSettings.dPanScrollSpeed != CurrentTouchpadGestureSettings.dPanScrollSpeed)
            {
                // The same speed is sent for X and Y. Only the Y write decides whether the
                // snapshot changes.
                SetProperty(m_synDevice, (int)DeviceProperty.DP_2FDistancePerClickX, (int)touchpadGestureSettings.dPanScrollSpeed);
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FDistancePerClickY, (int)touchpadGestureSettings.dPanScrollSpeed);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.dPanScrollSpeed = touchpadGestureSettings.dPanScrollSpeed;
                }
            }

            // 2-Finger Press Enabled
            if (touchpadGestureSettings.b2FPopupEnabled != CurrentTouchpadGestureSettings.b2FPopupEnabled)
            {
                // Unlike most blocks, this one re-reads the flag word from the device before
                // editing. Any edge-swipe bits changed elsewhere are therefore kept.
                touchpadGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);

                if (!touchpadGestureSettings.b2FPopupEnabled)
                {
                    touchpadGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS;   // clear bit (bit 9)
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ENABLE_2F_OR_MORE_PRESS;   // set bit (bit 9)
                }

                // The word with bit 9 changed is written, and the snapshot follows on success.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b2FPopupEnabled = touchpadGestureSettings.b2FPopupEnabled;
                }
            }

            // Edge swipes edit the same multi-finger word, re-read from the device like the
            // 2-finger press above so that no other page's edits are lost. The top switch sets or
            // clears the top and bottom bits together.
            if (touchpadGestureSettings.bTopEdgeSwipeOn != CurrentTouchpadGestureSettings.bTopEdgeSwipeOn)
            {
                touchpadGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);
                int iTopAndBottom = (int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE | (int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE;
                if (touchpadGestureSettings.bTopEdgeSwipeOn)
                {
                    touchpadGestureSettings.iMultiFingerGesture |= iTopAndBottom;   // set bits (bit 13 & bit 16)
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerGesture &= ~iTopAndBottom;  // clear bits (bit 13 & bit 16)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bTopEdgeSwipeOn = touchpadGestureSettings.bTopEdgeSwipeOn;
                }
            }

            if (touchpadGestureSettings.bLeftEdgeSwipeOn != CurrentTouchpadGestureSettings.bLeftEdgeSwipeOn)
            {
                touchpadGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);
                if (touchpadGestureSettings.bLeftEdgeSwipeOn)
                {
                    touchpadGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE;   // set bit (bit 14)
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE;  // clear bit (bit 14)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bLeftEdgeSwipeOn = touchpadGestureSettings.bLeftEdgeSwipeOn;
                }
            }

            if (touchpadGestureSettings.bRightEdgeSwipeOn != CurrentTouchpadGestureSettings.bRightEdgeSwipeOn)
            {
                touchpadGestureSettings.iMultiFingerGesture = GetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);
                if (touchpadGestureSettings.bRightEdgeSwipeOn)
                {
                    touchpadGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE;   // set bit (bit 15)
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE;  // clear bit (bit 15)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bRightEdgeSwipeOn = touchpadGestureSettings.bRightEdgeSwipeOn;
                }
            }

            // 2-Finger Scroll Reversed
            if (touchpadGestureSettings.b2FScrollReversed != CurrentTouchpadGestureSettings.b2FScrollReversed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FScrollReverse, Conversion.ToInt(!touchpadGestureSettings.b2FScrollReversed));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b2FScrollReversed = touchpadGestureSettings.b2FScrollReversed;
                }
            }

            // 3-Finger and 4-Finger Tap edit the one tap flag word; the second write carries the
            // first one's edit.
            if (touchpadGestureSettings.b3FingerTap != CurrentTouchpadGestureSettings.b3FingerTap)
            {
                if (touchpadGestureSettings.b3FingerTap)
                {
                    touchpadGestureSettings.iMultiFingerTapFlags |= (int)DPMultiFingerTapFlags.FLAG_3FINGER_TAP;
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerTapFlags &= ~(int)DPMultiFingerTapFlags.FLAG_3FINGER_TAP;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerTapFlags, touchpadGestureSettings.iMultiFingerTapFlags);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b3FingerTap = touchpadGestureSettings.b3FingerTap;
                }
            }

            if (touchpadGestureSettings.b4FingerTap != CurrentTouchpadGestureSettings.b4FingerTap)
            {
                if (touchpadGestureSettings.b4FingerTap)
                {
                    touchpadGestureSettings.iMultiFingerTapFlags |= (int)DPMultiFingerTapFlags.FLAG_4FINGER_TAP;
                }
                else
                {
                    touchpadGestureSettings.iMultiFingerTapFlags &= ~(int)DPMultiFingerTapFlags.FLAG_4FINGER_TAP;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerTapFlags, touchpadGestureSettings.iMultiFingerTapFlags);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b4FingerTap = touchpadGestureSettings.b4FingerTap;
                }
            }

            // 3-Finger Press Action goes back where the reader takes it from: the action id under
            // the touchpad's SynTP key, the program to run under its plug-in key.
            if (touchpadGestureSettings.iMultiFingerPressAssignment != CurrentTouchpadGestureSettings.iMultiFingerPressAssignment)
            {
                bool bResult = SetValueToRegistry(m_sRegistryTouchpadSynTP, REGID_THREEFINGERPRESS_PLUGINACTIONID, touchpadGestureSettings.iMultiFingerPressAssignment);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.iMultiFingerPressAssignment = touchpadGestureSettings.iMultiFingerPressAssignment;
                }
            }

            if (touchpadGestureSettings.sMultiFingerPressExePathString != CurrentTouchpadGestureSettings.sMultiFingerPressExePathString)
            {
                bool bResult = SetValueToRegistry(m_sRegistryTouchpadPluginConfig, REGID_THREEFINGERPRESS_RUNAPP, touchpadGestureSettings.sMultiFingerPressExePathString ?? string.Empty);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.sMultiFingerPressExePathString = touchpadGestureSettings.sMultiFingerPressExePathString;
                }
            }

            // 2-Finger Pinch Enabled
            if (touchpadGestureSettings.bPinchZoomEnabled != CurrentTouchpadGestureSettings.bPinchZoomEnabled)
            {
                // Also re-read from the device first, so the enable bit is applied to the driver's
                // current pinch flags rather than to the copy read earlier.
                touchpadGestureSettings.iPinchFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_2FPinchFlags);
                if (touchpadGestureSettings.bPinchZoomEnabled)
                {
                    touchpadGestureSettings.iPinchFlags |= (int)DP2FPinchFlags.FLAG_2FPINCH_ENABLE; // set bit (bit0)
                }
                else
                {
                    touchpadGestureSettings.iPinchFlags &= ~(int)DP2FPinchFlags.FLAG_2FPINCH_ENABLE; // clear bit (bit0)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_2FPinchFlags, touchpadGestureSettings.iPinchFlags);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bPinchZoomEnabled = touchpadGestureSettings.bPinchZoomEnabled;
                }
            }

            // Quick Launch Enabled
            if (touchpadGestureSettings.bQuickLaunchOn != CurrentTouchpadGestureSettings.bQuickLaunchOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_QuickLaunch, Conversion.ToInt(touchpadGestureSettings.bQuickLaunchOn));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bQuickLaunchOn = touchpadGestureSettings.bQuickLaunchOn;
                }
            }

            // Rotate Enabled
            if (touchpadGestureSettings.bRotateEnabled != CurrentTouchpadGestureSettings.bRotateEnabled)
            {
                // Only the twist enable bit changes in the caller's word before the whole word is
                // written.
                if (touchpadGestureSettings.bRotateEnabled)
                {
                    touchpadGestureSettings.iTwistConfig |= (int)DP3FingerTwistConfig.FLAG_3FTWIST_ENABLE;      // set bit (bit 0)
                }
                else
                {
                    touchpadGestureSettings.iTwistConfig &= ~(int)DP3FingerTwistConfig.FLAG_3FTWIST_ENABLE;      // clear bit (bit 0)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_3FingerTwistConfig, touchpadGestureSettings.iTwistConfig);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.bRotateEnabled = touchpadGestureSettings.bRotateEnabled;
                }
            }

            // Three-Finger Swipe Up Enabled
            if (touchpadGestureSettings.b3FingerSwipeUp != CurrentTouchpadGestureSettings.b3FingerSwipeUp)
            {
                // The three-finger up-swipe is written directly as a converted boolean. The
                // click-weight property, which the reader also requires, is not changed here.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastUMutual, Conversion.ToInt(touchpadGestureSettings.b3FingerSwipeUp));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b3FingerSwipeUp = touchpadGestureSettings.b3FingerSwipeUp;
                }
            }

            // Three-Finger Swipe Down Enabled
            if (touchpadGestureSettings.b3FingerSwipeDown != CurrentTouchpadGestureSettings.b3FingerSwipeDown)
            {
                // Same as the up-swipe block, for the down-swipe property.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastDMutual, Conversion.ToInt(touchpadGestureSettings.b3FingerSwipeDown));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b3FingerSwipeDown = touchpadGestureSettings.b3FingerSwipeDown;
                }
            }

            // Three-Finger Swipe LR Enabled
            if (touchpadGestureSettings.b3FingerSwipeLR != CurrentTouchpadGestureSettings.b3FingerSwipeLR)
            {
                // Single on/off property, written directly from the boolean.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ClickpadOmni_3FingerCoastEnable, Conversion.ToInt(touchpadGestureSettings.b3FingerSwipeLR));
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b3FingerSwipeLR = touchpadGestureSettings.b3FingerSwipeLR;
                }
            }

            // One-Finger Select Enabled
            if (touchpadGestureSettings.b1FSelectEnabled != CurrentTouchpadGestureSettings.b1FSelectEnabled)
            {
                // Select sets or clears the tap and click bits together. A single boolean
                // therefore controls both bits.
                if (touchpadGestureSettings.b1FSelectEnabled)
                {
                    touchpadGestureSettings.iGestures |= (int)DP1FGestures.FLAG_DEFAULT_TAP;   // set bit (bit 0)
                    touchpadGestureSettings.iGestures |= (int)DP1FGestures.FLAG_DEFAULT_CLICK; // set bit (bit 1)
                }
                else
                {
                    touchpadGestureSettings.iGestures &= ~(int)DP1FGestures.FLAG_DEFAULT_TAP;	// clear bit (bit 0)
                    touchpadGestureSettings.iGestures &= ~(int)DP1FGestures.FLAG_DEFAULT_CLICK;// clear bit (bit 1)
                }

                // This write and the two below use the same iGestures integer. Each write carries
                // the changes of the blocks before it, so the last write holds all three edits.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, touchpadGestureSettings.iGestures);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b1FSelectEnabled = touchpadGestureSettings.b1FSelectEnabled;
                }
            }

            // One-Finger Activate Enabled
            if (touchpadGestureSettings.b1FActivateEnabled != CurrentTouchpadGestureSettings.b1FActivateEnabled)
            {
                // The activate bit is inverted: enabling activation clears it and disabling sets
                // it, matching the reader, which reports activation as on when the bit is clear.
                if (touchpadGestureSettings.b1FActivateEnabled)
                {
                    touchpadGestureSettings.iGestures &= ~(int)DP1FGestures.FLAG_ACTIVATE;	// clear bit (bit 9)
                }
                else
                {
                    touchpadGestureSettings.iGestures |= (int)DP1FGestures.FLAG_ACTIVATE;	// set bit (bit 9)
                }

                // Writes the whole one-finger word, including any select bits changed in the block
                // above.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, touchpadGestureSettings.iGestures);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b1FActivateEnabled = touchpadGestureSettings.b1FActivateEnabled;
                }
            }

            // One-Finger Drag Enabled
            if (touchpadGestureSettings.b1FDragEnabled != CurrentTouchpadGestureSettings.b1FDragEnabled)
            {
                // Only the drag bit changes here. The word written also includes any select and
                // activate edits made above.
                if (touchpadGestureSettings.b1FDragEnabled)
                {
                    touchpadGestureSettings.iGestures |= (int)DP1FGestures.FLAG_DEFAULT_DRAG;     // set bit (bit 1)
                }
                else
                {
                    touchpadGestureSettings.iGestures &= ~(int)DP1FGestures.FLAG_DEFAULT_DRAG;	// clear bit (bit 1)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, touchpadGestureSettings.iGestures);
                if (bResult)
                {
                    CurrentTouchpadGestureSettings.b1FDragEnabled = touchpadGestureSettings.b1FDragEnabled;
                }
            }

            // When bIsPersist is false, all writes above stay uncommitted until a later
            // PersistState.
            if (bIsPersist)
            {
                PersistState();
            }
        }

        #endregion Touchpad1 - TouchpadGestureSettings

        #region Touchpad1 - TouchpadMouseDetectionSettings

        internal void SaveTouchpadSettings(TouchpadMouseDetectionSettings touchpadSettings, bool bIsPersist = true)
        {
            // Writes the flag every time, without a snapshot comparison. The called method
            // persists on its own, so with bIsPersist true PersistState runs twice.
            DisableTouchpadPointstickWithUSBMouseOn(touchpadSettings.m_bDisableTouchpadPointstickWithUsbMouseOn);

            if (bIsPersist)
            {
                PersistState();
            }
        }
        #endregion Touchpad1 - TouchpadMouseDetectionSettings

        #region Touchpad1 - TouchpadMetroUIGestureSettings

        /// <summary>
        /// 
        /// </summary>
        /// <param name="touchpadMetroUIGestureSettings"></param>
        /// <param name="bIsPersist"></param>
        internal void SaveTouchpadSettings(TouchpadMetroUIGestureSettings touchpadMetroUIGestureSettings, bool bIsPersist = true)
        {
            // All four blocks edit and write the caller's single iMultiFingerGesture word, which
            // should come from GetTouchpadMetroUIGestureSettings. Each write includes the edits of
            // the blocks before it.
            SelectDevice(m_iTouchpad);
            // The bottom-edge bit is applied inside this same branch, which runs when either the
            // top or the bottom setting differs from the snapshot.
            if (touchpadMetroUIGestureSettings.bTopEdgeSwipeOn != CurrentTouchpadMetroUIGestureSettings.bTopEdgeSwipeOn
                || touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn != CurrentTouchpadMetroUIGestureSettings.bBottomEdgeSwipeOn)
            {
                if (!touchpadMetroUIGestureSettings.bTopEdgeSwipeOn)
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE; // clear bit (bit 13)
                }
                else
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE; // set bit (bit 13)
                }

                // The top-edge snapshot follows only this write's result.
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadMetroUIGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadMetroUIGestureSettings.bTopEdgeSwipeOn = touchpadMetroUIGestureSettings.bTopEdgeSwipeOn;
                }

                // The bottom-edge bit follows the caller's boolean whatever the bottom snapshot
                // holds, and is written as a second update of the same word.
                if (!touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn)
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE; // clear bit (bit 16)
                }
                else
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE; // set bit (bit 16)
                }

                bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadMetroUIGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn;
                }
            }

            // Left-edge changes are written on their own, using the word that already includes any
            // top and bottom edits made above.
            if (touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn != CurrentTouchpadMetroUIGestureSettings.bLeftEdgeSwipeOn)
            {
                if (!touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn)
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE; // clear bit (bit 14)
                }
                else
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE; // set bit (bit 14)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadMetroUIGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn;
                }
            }

            // Right-edge block. Its write carries every edge bit edited so far, so after this call
            // the device word matches all four booleans that were applied.
            if (touchpadMetroUIGestureSettings.bRightEdgeSwipeOn != CurrentTouchpadMetroUIGestureSettings.bRightEdgeSwipeOn)
            {
                if (!touchpadMetroUIGestureSettings.bRightEdgeSwipeOn)
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture &= ~(int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE; // clear bit (bit 15)
                }
                else
                {
                    touchpadMetroUIGestureSettings.iMultiFingerGesture |= (int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE; // set bit (bit 15)
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures, touchpadMetroUIGestureSettings.iMultiFingerGesture);
                if (bResult)
                {
                    CurrentTouchpadMetroUIGestureSettings.bRightEdgeSwipeOn = touchpadMetroUIGestureSettings.bRightEdgeSwipeOn;
                }
            }

            // When bIsPersist is false, the edge changes stay uncommitted until a later
            // PersistState.
            if (bIsPersist)
            {
                PersistState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal TouchpadMetroUIGestureSettings GetDefaultTouchpadMetroUIGestureSettings()
        {
            // Built from the driver's default flag word. The snapshot is not touched, so a
            // following save compares these defaults with the last values read.
            SelectDevice(m_iTouchpad);

            TouchpadMetroUIGestureSettings currentTouchpadMetroUIGestureSettings = new TouchpadMetroUIGestureSettings();
            // The default word is kept on the object, so a save writes the default bits for all
            // other gestures together with the edge bits.
            currentTouchpadMetroUIGestureSettings.iMultiFingerGesture = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MultiFingerGestures);

            currentTouchpadMetroUIGestureSettings.bTopEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_TOPEDGE);
            currentTouchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_LEFTEDGE);
            currentTouchpadMetroUIGestureSettings.bRightEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_RIGHTEDGE);
            currentTouchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = Conversion.GetFlagValue(currentTouchpadMetroUIGestureSettings.iMultiFingerGesture, (int)DPMultiFingerGestureFlags.FLAG_ZONE_BOTTOMEDGE);

            return currentTouchpadMetroUIGestureSettings;
        }
        #endregion Touchpad1 - TouchpadMetroUIGestureSettings

        #region Touchpad1 - TouchpadSensitivity

        /// <summary>
        /// Gets the touchpad sensitivity settings: on/off, pointer speed, touch pressure, palm
        /// guard, tapping and the zigzag gesture.
        /// </summary>
        internal TouchpadSensitivity GetTouchpadSensitivitySettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadSensitivity currentTouchpadSensitivity = new TouchpadSensitivity();

            currentTouchpadSensitivity.bTouchpadEnable = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_DeviceStatus));
            currentTouchpadSensitivity.dPointerSpeed = GetProperty(m_synDevice, (int)DeviceProperty.DP_PointerSpeed);
            currentTouchpadSensitivity.dTouchPressure = GetProperty(m_synDevice, (int)DeviceProperty.DP_TouchThreshold);
            currentTouchpadSensitivity.dTouchGuard = GetProperty(m_synDevice, (int)DeviceProperty.DP_PalmThreshold);
            currentTouchpadSensitivity.iPalmDetectConfig = GetProperty(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig);
            currentTouchpadSensitivity.iGestures = GetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures);
            // The UI shows a shorter tapping time as a faster speed.
            currentTouchpadSensitivity.dTappingSpeed = CI_TAPPING_SPEED_UI_SHIFT_VALUE - GetProperty(m_synDevice, (int)DeviceProperty.DP_TappingSpeed);
            currentTouchpadSensitivity.bZigzagGesture = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ZigzagGesture));
            SetSensitivitySwitches(currentTouchpadSensitivity);

            SetCurrentTouchpadSensitivity(currentTouchpadSensitivity);
            return currentTouchpadSensitivity;
        }

        /// <summary>
        /// Gets the default touchpad sensitivity settings. The snapshot is not updated.
        /// </summary>
        internal TouchpadSensitivity GetDefaultTouchpadSensitivitySettings()
        {
            SelectDevice(m_iTouchpad);

            TouchpadSensitivity touchpadSensitivity = new TouchpadSensitivity();

            touchpadSensitivity.bTouchpadEnable = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_DeviceStatus));
            touchpadSensitivity.dPointerSpeed = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_PointerSpeed);
            touchpadSensitivity.dTouchPressure = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_TouchThreshold);
            touchpadSensitivity.dTouchGuard = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_PalmThreshold);
            touchpadSensitivity.iPalmDetectConfig = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig);
            touchpadSensitivity.iGestures = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_1FGestures);
            touchpadSensitivity.dTappingSpeed = CI_TAPPING_SPEED_UI_SHIFT_VALUE - GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_TappingSpeed);
            touchpadSensitivity.bZigzagGesture = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ZigzagGesture));
            SetSensitivitySwitches(touchpadSensitivity);

            return touchpadSensitivity;
        }

        /// <summary>
        /// Palm guard on/off is the palm-detect bit, tap to click and drag lock are bits of the
        /// one-finger gesture word.
        /// </summary>
        private static void SetSensitivitySwitches(TouchpadSensitivity touchpadSensitivity)
        {
            touchpadSensitivity.bTouchGuardTurnOn = Conversion.GetFlagValue(touchpadSensitivity.iPalmDetectConfig, (int)PalmDetect.PALMDETECT_ENABLE);
            touchpadSensitivity.bTapToClick = Conversion.GetFlagValue(touchpadSensitivity.iGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP);
            touchpadSensitivity.bDragLock = Conversion.GetFlagValue(touchpadSensitivity.iGestures, (int)DP1FGestures.FLAG_DRAGLOCK);
        }

        private void SetCurrentTouchpadSensitivity(TouchpadSensitivity touchpadSensitivity)
        {
            CurrentTouchpadSensitivity.bTouchpadEnable = touchpadSensitivity.bTouchpadEnable;
            CurrentTouchpadSensitivity.dPointerSpeed = touchpadSensitivity.dPointerSpeed;
            CurrentTouchpadSensitivity.dTouchPressure = touchpadSensitivity.dTouchPressure;
            CurrentTouchpadSensitivity.dTouchGuard = touchpadSensitivity.dTouchGuard;
            CurrentTouchpadSensitivity.bTouchGuardTurnOn = touchpadSensitivity.bTouchGuardTurnOn;
            CurrentTouchpadSensitivity.iPalmDetectConfig = touchpadSensitivity.iPalmDetectConfig;
            CurrentTouchpadSensitivity.iGestures = touchpadSensitivity.iGestures;
            CurrentTouchpadSensitivity.bTapToClick = touchpadSensitivity.bTapToClick;
            CurrentTouchpadSensitivity.bDragLock = touchpadSensitivity.bDragLock;
            CurrentTouchpadSensitivity.dTappingSpeed = touchpadSensitivity.dTappingSpeed;
            CurrentTouchpadSensitivity.bZigzagGesture = touchpadSensitivity.bZigzagGesture;
        }

        /// <summary>
        /// Writes each field that differs from the snapshot. Palm guard, tap to click and drag lock
        /// edit the caller's palm-detect and gesture words, which are written whole.
        /// </summary>
        internal void SaveTouchpadSettings(TouchpadSensitivity touchpadSensitivity, bool bIsPersist = true)
        {
            SelectDevice(m_iTouchpad);

            if (touchpadSensitivity.bTouchpadEnable != CurrentTouchpadSensitivity.bTouchpadEnable)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_DeviceStatus, Conversion.ToInt(touchpadSensitivity.bTouchpadEnable));
                if (bResult)
                {
                    CurrentTouchpadSensitivity.bTouchpadEnable = touchpadSensitivity.bTouchpadEnable;
                }
            }

            if (touchpadSensitivity.dPointerSpeed != CurrentTouchpadSensitivity.dPointerSpeed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_PointerSpeed, (int)touchpadSensitivity.dPointerSpeed);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.dPointerSpeed = touchpadSensitivity.dPointerSpeed;
                }
            }

            if (touchpadSensitivity.dTouchPressure != CurrentTouchpadSensitivity.dTouchPressure)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_TouchThreshold, (int)touchpadSensitivity.dTouchPressure);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.dTouchPressure = touchpadSensitivity.dTouchPressure;
                }
            }

            if (touchpadSensitivity.dTouchGuard != CurrentTouchpadSensitivity.dTouchGuard)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_PalmThreshold, (int)touchpadSensitivity.dTouchGuard);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.dTouchGuard = touchpadSensitivity.dTouchGuard;
                }
            }

            if (touchpadSensitivity.bTouchGuardTurnOn != CurrentTouchpadSensitivity.bTouchGuardTurnOn)
            {
                if (touchpadSensitivity.bTouchGuardTurnOn)
                {
                    touchpadSensitivity.iPalmDetectConfig |= (int)PalmDetect.PALMDETECT_ENABLE;
                }
                else
                {
                    touchpadSensitivity.iPalmDetectConfig &= ~(int)PalmDetect.PALMDETECT_ENABLE;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_PalmDetectConfig, touchpadSensitivity.iPalmDetectConfig);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.bTouchGuardTurnOn = touchpadSensitivity.bTouchGuardTurnOn;
                    CurrentTouchpadSensitivity.iPalmDetectConfig = touchpadSensitivity.iPalmDetectConfig;
                }
            }

            if (touchpadSensitivity.bTapToClick != CurrentTouchpadSensitivity.bTapToClick)
            {
                if (touchpadSensitivity.bTapToClick)
                {
                    touchpadSensitivity.iGestures |= (int)DP1FGestures.FLAG_DEFAULT_TAP;
                }
                else
                {
                    touchpadSensitivity.iGestures &= ~(int)DP1FGestures.FLAG_DEFAULT_TAP;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, touchpadSensitivity.iGestures);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.bTapToClick = touchpadSensitivity.bTapToClick;
                    CurrentTouchpadSensitivity.iGestures = touchpadSensitivity.iGestures;
                }
            }

            // Writes the gesture word with any tap edit made above.
            if (touchpadSensitivity.bDragLock != CurrentTouchpadSensitivity.bDragLock)
            {
                if (touchpadSensitivity.bDragLock)
                {
                    touchpadSensitivity.iGestures |= (int)DP1FGestures.FLAG_DRAGLOCK;
                }
                else
                {
                    touchpadSensitivity.iGestures &= ~(int)DP1FGestures.FLAG_DRAGLOCK;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, touchpadSensitivity.iGestures);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.bDragLock = touchpadSensitivity.bDragLock;
                    CurrentTouchpadSensitivity.iGestures = touchpadSensitivity.iGestures;
                }
            }

            if (touchpadSensitivity.dTappingSpeed != CurrentTouchpadSensitivity.dTappingSpeed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_TappingSpeed, CI_TAPPING_SPEED_UI_SHIFT_VALUE - (int)touchpadSensitivity.dTappingSpeed);
                if (bResult)
                {
                    CurrentTouchpadSensitivity.dTappingSpeed = touchpadSensitivity.dTappingSpeed;
                }
            }

            if (touchpadSensitivity.bZigzagGesture != CurrentTouchpadSensitivity.bZigzagGesture)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ZigzagGesture, Conversion.ToInt(touchpadSensitivity.bZigzagGesture));
                if (bResult)
                {
                    CurrentTouchpadSensitivity.bZigzagGesture = touchpadSensitivity.bZigzagGesture;
                }
            }

            if (bIsPersist)
            {
                PersistState();
            }
        }
        #endregion Touchpad1 - TouchpadSensitivity

        #region Touchpad1 - TouchpadScrollAndZoom

        /// <summary>
        /// Gets the scroll-and-zoom settings of the scroll zones along the pad's edges.
        /// </summary>
        internal TouchpadScrollAndZoom GetTouchpadScrollAndZoom()
        {
            SelectDevice(m_iTouchpad);

            TouchpadScrollAndZoom currentTouchpadScrollAndZoom = new TouchpadScrollAndZoom();

            currentTouchpadScrollAndZoom.iVerticalScrollingFlags = GetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollingFlags);
            currentTouchpadScrollAndZoom.iSliderZoneConfigFlagsEx = GetProperty(m_synDevice, (int)DeviceProperty.DP_SliderZoneConfigFlagsEx);
            currentTouchpadScrollAndZoom.bCircularScrollingOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ChiralScrolling));
            currentTouchpadScrollAndZoom.dScrollSpeed = GetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollSpeed);
            currentTouchpadScrollAndZoom.iHorizontalScrollRegionHeight = GetProperty(m_synDevice, (int)DeviceProperty.DP_HorizontalScrollRegionHeight);
            SetScrollRegionDefaults(currentTouchpadScrollAndZoom);
            SetScrollAndZoomSwitches(currentTouchpadScrollAndZoom, GetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollRegionWidth));

            SetCurrentTouchpadScrollAndZoom(currentTouchpadScrollAndZoom);
            return currentTouchpadScrollAndZoom;
        }

        /// <summary>
        /// Gets the default scroll-and-zoom settings. The snapshot is not updated.
        /// </summary>
        internal TouchpadScrollAndZoom GetDefaultTouchpadScrollAndZoom()
        {
            SelectDevice(m_iTouchpad);

            TouchpadScrollAndZoom touchpadScrollAndZoom = new TouchpadScrollAndZoom();

            touchpadScrollAndZoom.iVerticalScrollingFlags = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_VerticalScrollingFlags);
            touchpadScrollAndZoom.iSliderZoneConfigFlagsEx = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_SliderZoneConfigFlagsEx);
            touchpadScrollAndZoom.bCircularScrollingOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ChiralScrolling));
            touchpadScrollAndZoom.dScrollSpeed = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_VerticalScrollSpeed);
            touchpadScrollAndZoom.iHorizontalScrollRegionHeight = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_HorizontalScrollRegionHeight);
            SetScrollRegionDefaults(touchpadScrollAndZoom);
            SetScrollAndZoomSwitches(touchpadScrollAndZoom, touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth);

            return touchpadScrollAndZoom;
        }

        private void SetScrollRegionDefaults(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_VerticalScrollRegionWidth);
            touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_HorizontalScrollRegionHeight);
            touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_LeftSliderRegionWidth);
        }

        /// <summary>
        /// Scrolling, inertia and zoom are bits of the two flag words; inertia counts as on when
        /// either coasting bit is set. The zone size is the one whose ratio to the default width
        /// lies nearest to the vertical zone's width.
        /// </summary>
        private static void SetScrollAndZoomSwitches(TouchpadScrollAndZoom touchpadScrollAndZoom, int iVerticalScrollRegionWidth)
        {
            touchpadScrollAndZoom.bScrollAndZoomOn = Conversion.GetFlagValue(touchpadScrollAndZoom.iVerticalScrollingFlags, (int)DPVerticalScrollingFlags.BIT_VSCROLLING_ENABLE);
            touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = Conversion.GetFlagValue(touchpadScrollAndZoom.iVerticalScrollingFlags, (int)DPVerticalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING)
                                                                   || Conversion.GetFlagValue(touchpadScrollAndZoom.iSliderZoneConfigFlagsEx, (int)DPSliderZoneConfigFlagsEx.SLIDER_COASTING);
            touchpadScrollAndZoom.bZoomOn = Conversion.GetFlagValue(touchpadScrollAndZoom.iSliderZoneConfigFlagsEx, (int)DPSliderZoneConfigFlagsEx.SLIDER_ZOOM);

            double dRatio = (double)iVerticalScrollRegionWidth / touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth;
            if (dRatio <= (TouchpadScrollAndZoom.ZONE_REGION_NARROW_RATIO + 1) / 2)
            {
                touchpadScrollAndZoom.ZoneSize = ScrollZoneSizeType.Narrow;
            }
            else if (dRatio >= (TouchpadScrollAndZoom.ZONE_REGION_WIDE_RATIO + 1) / 2)
            {
                touchpadScrollAndZoom.ZoneSize = ScrollZoneSizeType.Wide;
            }
            else
            {
                touchpadScrollAndZoom.ZoneSize = ScrollZoneSizeType.Normal;
            }
        }

        private void SetCurrentTouchpadScrollAndZoom(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            CurrentTouchpadScrollAndZoom.bScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;
            CurrentTouchpadScrollAndZoom.bInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            CurrentTouchpadScrollAndZoom.bCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
            CurrentTouchpadScrollAndZoom.bZoomOn = touchpadScrollAndZoom.bZoomOn;
            CurrentTouchpadScrollAndZoom.dScrollSpeed = touchpadScrollAndZoom.dScrollSpeed;
            CurrentTouchpadScrollAndZoom.ZoneSize = touchpadScrollAndZoom.ZoneSize;
            CurrentTouchpadScrollAndZoom.iVerticalScrollingFlags = touchpadScrollAndZoom.iVerticalScrollingFlags;
            CurrentTouchpadScrollAndZoom.iSliderZoneConfigFlagsEx = touchpadScrollAndZoom.iSliderZoneConfigFlagsEx;
            CurrentTouchpadScrollAndZoom.iHorizontalScrollRegionHeight = touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
        }

        /// <summary>
        /// Writes each field that differs from the snapshot. The switches edit the caller's flag
        /// words, which are written whole; a zone size sets all three scroll regions to their
        /// default size times the size's ratio.
        /// </summary>
        internal void SaveTouchpadSettings(TouchpadScrollAndZoom touchpadScrollAndZoom, bool bIsPersist = true)
        {
            SelectDevice(m_iTouchpad);

            if (touchpadScrollAndZoom.bScrollAndZoomOn != CurrentTouchpadScrollAndZoom.bScrollAndZoomOn)
            {
                if (touchpadScrollAndZoom.bScrollAndZoomOn)
                {
                    touchpadScrollAndZoom.iVerticalScrollingFlags |= (int)DPVerticalScrollingFlags.BIT_VSCROLLING_ENABLE;
                }
                else
                {
                    touchpadScrollAndZoom.iVerticalScrollingFlags &= ~(int)DPVerticalScrollingFlags.BIT_VSCROLLING_ENABLE;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollingFlags, touchpadScrollAndZoom.iVerticalScrollingFlags);
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.bScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;
                }
            }

            // Both coasting bits follow the switch; the slider write, the last one, decides the
            // snapshot.
            if (touchpadScrollAndZoom.bInertialScrollingScrollZoomOn != CurrentTouchpadScrollAndZoom.bInertialScrollingScrollZoomOn)
            {
                if (touchpadScrollAndZoom.bInertialScrollingScrollZoomOn)
                {
                    touchpadScrollAndZoom.iVerticalScrollingFlags |= (int)DPVerticalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING;
                    touchpadScrollAndZoom.iSliderZoneConfigFlagsEx |= (int)DPSliderZoneConfigFlagsEx.SLIDER_COASTING;
                }
                else
                {
                    touchpadScrollAndZoom.iVerticalScrollingFlags &= ~(int)DPVerticalScrollingFlags.BIT_ENABLE_NON_DIRECTIONAL_COASTING;
                    touchpadScrollAndZoom.iSliderZoneConfigFlagsEx &= ~(int)DPSliderZoneConfigFlagsEx.SLIDER_COASTING;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollingFlags, touchpadScrollAndZoom.iVerticalScrollingFlags);
                bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_SliderZoneConfigFlagsEx, touchpadScrollAndZoom.iSliderZoneConfigFlagsEx);
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.bInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
                }
            }

            if (touchpadScrollAndZoom.bZoomOn != CurrentTouchpadScrollAndZoom.bZoomOn)
            {
                if (touchpadScrollAndZoom.bZoomOn)
                {
                    touchpadScrollAndZoom.iSliderZoneConfigFlagsEx |= (int)DPSliderZoneConfigFlagsEx.SLIDER_ZOOM;
                }
                else
                {
                    touchpadScrollAndZoom.iSliderZoneConfigFlagsEx &= ~(int)DPSliderZoneConfigFlagsEx.SLIDER_ZOOM;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_SliderZoneConfigFlagsEx, touchpadScrollAndZoom.iSliderZoneConfigFlagsEx);
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.bZoomOn = touchpadScrollAndZoom.bZoomOn;
                }
            }

            if (touchpadScrollAndZoom.bCircularScrollingOn != CurrentTouchpadScrollAndZoom.bCircularScrollingOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ChiralScrolling, Conversion.ToInt(touchpadScrollAndZoom.bCircularScrollingOn));
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.bCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
                }
            }

            if (touchpadScrollAndZoom.dScrollSpeed != CurrentTouchpadScrollAndZoom.dScrollSpeed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollSpeed, (int)touchpadScrollAndZoom.dScrollSpeed);
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.dScrollSpeed = touchpadScrollAndZoom.dScrollSpeed;
                }
            }

            if (touchpadScrollAndZoom.ZoneSize != CurrentTouchpadScrollAndZoom.ZoneSize)
            {
                double dRatio = touchpadScrollAndZoom.ZoneSize == ScrollZoneSizeType.Narrow ? TouchpadScrollAndZoom.ZONE_REGION_NARROW_RATIO
                              : touchpadScrollAndZoom.ZoneSize == ScrollZoneSizeType.Wide ? TouchpadScrollAndZoom.ZONE_REGION_WIDE_RATIO
                              : 1;
                touchpadScrollAndZoom.iHorizontalScrollRegionHeight = (int)Math.Round(touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight * dRatio);

                SetProperty(m_synDevice, (int)DeviceProperty.DP_VerticalScrollRegionWidth, (int)Math.Round(touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth * dRatio));
                SetProperty(m_synDevice, (int)DeviceProperty.DP_LeftSliderRegionWidth, (int)Math.Round(touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth * dRatio));
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_HorizontalScrollRegionHeight, touchpadScrollAndZoom.iHorizontalScrollRegionHeight);
                if (bResult)
                {
                    CurrentTouchpadScrollAndZoom.ZoneSize = touchpadScrollAndZoom.ZoneSize;
                    CurrentTouchpadScrollAndZoom.iHorizontalScrollRegionHeight = touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
                }
            }

            if (bIsPersist)
            {
                PersistState();
            }
        }
        #endregion Touchpad1 - TouchpadScrollAndZoom

        #region Pointstick

        /// <summary>
        /// True when the constructor found a pointstick.
        /// </summary>
        internal bool HasPointstick()
        {
            return m_iPointstick >= 0;
        }

        internal bool GetHasPointstickMiddleButton()
        {
            SelectDevice(m_iPointstick);

            return Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_MiddleButtonSupported));
        }

        internal PointstickSensitivity GetPointstickSensitivitySettings()
        {
            SelectDevice(m_iPointstick);

            PointstickSensitivity currentPointstickSensitivity = new PointstickSensitivity();

            currentPointstickSensitivity.bPointstickOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_DeviceStatus));
            currentPointstickSensitivity.dPointerSpeed = GetProperty(m_synDevice, (int)DeviceProperty.DP_PointstickSpeed);
            currentPointstickSensitivity.iGestures = GetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures);
            currentPointstickSensitivity.bTapToClick = Conversion.GetFlagValue(currentPointstickSensitivity.iGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP);
            currentPointstickSensitivity.dTappingSpeed = CI_TAPPING_SPEED_UI_SHIFT_VALUE - GetProperty(m_synDevice, (int)DeviceProperty.DP_TappingSpeed);

            CurrentPointstickSensitivity.bPointstickOn = currentPointstickSensitivity.bPointstickOn;
            CurrentPointstickSensitivity.dPointerSpeed = currentPointstickSensitivity.dPointerSpeed;
            CurrentPointstickSensitivity.iGestures = currentPointstickSensitivity.iGestures;
            CurrentPointstickSensitivity.bTapToClick = currentPointstickSensitivity.bTapToClick;
            CurrentPointstickSensitivity.dTappingSpeed = currentPointstickSensitivity.dTappingSpeed;

            return currentPointstickSensitivity;
        }

        internal PointstickSensitivity GetDefaultPointstickSensitivitySettings()
        {
            SelectDevice(m_iPointstick);

            PointstickSensitivity pointstickSensitivity = new PointstickSensitivity();

            pointstickSensitivity.bPointstickOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_DeviceStatus));
            pointstickSensitivity.dPointerSpeed = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_PointstickSpeed);
            pointstickSensitivity.iGestures = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_1FGestures);
            pointstickSensitivity.bTapToClick = Conversion.GetFlagValue(pointstickSensitivity.iGestures, (int)DP1FGestures.FLAG_DEFAULT_TAP);
            pointstickSensitivity.dTappingSpeed = CI_TAPPING_SPEED_UI_SHIFT_VALUE - GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_TappingSpeed);

            return pointstickSensitivity;
        }

        internal void SavePointstickSettings(PointstickSensitivity pointstickSensitivity, bool bIsPersist = true)
        {
            SelectDevice(m_iPointstick);

            if (pointstickSensitivity.bPointstickOn != CurrentPointstickSensitivity.bPointstickOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_DeviceStatus, Conversion.ToInt(pointstickSensitivity.bPointstickOn));
                if (bResult)
                {
                    CurrentPointstickSensitivity.bPointstickOn = pointstickSensitivity.bPointstickOn;
                }
            }

            if (pointstickSensitivity.dPointerSpeed != CurrentPointstickSensitivity.dPointerSpeed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_PointstickSpeed, (int)pointstickSensitivity.dPointerSpeed);
                if (bResult)
                {
                    CurrentPointstickSensitivity.dPointerSpeed = pointstickSensitivity.dPointerSpeed;
                }
            }

            if (pointstickSensitivity.bTapToClick != CurrentPointstickSensitivity.bTapToClick)
            {
                if (pointstickSensitivity.bTapToClick)
                {
                    pointstickSensitivity.iGestures |= (int)DP1FGestures.FLAG_DEFAULT_TAP;
                }
                else
                {
                    pointstickSensitivity.iGestures &= ~(int)DP1FGestures.FLAG_DEFAULT_TAP;
                }

                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_1FGestures, pointstickSensitivity.iGestures);
                if (bResult)
                {
                    CurrentPointstickSensitivity.bTapToClick = pointstickSensitivity.bTapToClick;
                    CurrentPointstickSensitivity.iGestures = pointstickSensitivity.iGestures;
                }
            }

            if (pointstickSensitivity.dTappingSpeed != CurrentPointstickSensitivity.dTappingSpeed)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_TappingSpeed, CI_TAPPING_SPEED_UI_SHIFT_VALUE - (int)pointstickSensitivity.dTappingSpeed);
                if (bResult)
                {
                    CurrentPointstickSensitivity.dTappingSpeed = pointstickSensitivity.dTappingSpeed;
                }
            }

            if (bIsPersist)
            {
                PersistState();
            }
        }

        /// <summary>
        /// Reads the pointstick buttons like the touchpad's: assignments from the device, with the
        /// plug-in action id under the pointstick's SynTP key where the device says 0, and run-app
        /// paths under its plug-in key.
        /// </summary>
        internal PointstickButton GetPointstickButtonSettings()
        {
            SelectDevice(m_iPointstick);

            PointstickButton currentPointstickButton = new PointstickButton();

            currentPointstickButton.bButtonsOn = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled));
            currentPointstickButton.bThreeButtonPointstick = Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad));
            // In Taskbar Utility English-US locale, doubleclick speed = 1100 - m_dDoubleClickSpeed
            currentPointstickButton.dDoubleClickSpeed = 1100 - GetDoubleClickTime();
            currentPointstickButton.iLeftButtonAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_LeftButton);
            currentPointstickButton.iRightButtonAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_RightButton);
            currentPointstickButton.iMiddleButtonAssignment = GetProperty(m_synDevice, (int)DeviceProperty.DP_MiddleButton);
            currentPointstickButton.sLeftButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_LEFTBUTTON_RUNAPP);
            currentPointstickButton.sRightButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_RIGHTBUTTON_RUNAPP);
            currentPointstickButton.sMiddleButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_MIDDLEBUTTON_RUNAPP);

            if (currentPointstickButton.iLeftButtonAssignment == 0)
            {
                currentPointstickButton.iLeftButtonAssignment = GetIntValueFromRegistry(m_sRegistryPoinstickSynTP, REGID_LEFTBUTTON_PLUGINACTIONID);
            }

            if (currentPointstickButton.iMiddleButtonAssignment == 0)
            {
                currentPointstickButton.iMiddleButtonAssignment = GetIntValueFromRegistry(m_sRegistryPoinstickSynTP, REGID_MIDDLEBUTTON_PLUGINACTIONID);
            }

            if (currentPointstickButton.iRightButtonAssignment == 0)
            {
                currentPointstickButton.iRightButtonAssignment = GetIntValueFromRegistry(m_sRegistryPoinstickSynTP, REGID_RIGHTBUTTON_PLUGINACTIONID);
            }

            CurrentPointstickButton.bButtonsOn = currentPointstickButton.bButtonsOn;
            CurrentPointstickButton.bThreeButtonPointstick = currentPointstickButton.bThreeButtonPointstick;
            CurrentPointstickButton.dDoubleClickSpeed = currentPointstickButton.dDoubleClickSpeed;
            CurrentPointstickButton.iLeftButtonAssignment = currentPointstickButton.iLeftButtonAssignment;
            CurrentPointstickButton.iRightButtonAssignment = currentPointstickButton.iRightButtonAssignment;
            CurrentPointstickButton.iMiddleButtonAssignment = currentPointstickButton.iMiddleButtonAssignment;
            CurrentPointstickButton.sLeftButtonExePath = currentPointstickButton.sLeftButtonExePath;
            CurrentPointstickButton.sRightButtonExePath = currentPointstickButton.sRightButtonExePath;
            CurrentPointstickButton.sMiddleButtonExePath = currentPointstickButton.sMiddleButtonExePath;

            return currentPointstickButton;
        }

        /// <summary>
        /// Driver defaults, the fixed default double-click time, and the current run-app paths, as
        /// for the touchpad. The snapshot is not updated.
        /// </summary>
        internal PointstickButton GetDefaultPointstickButtonSettings()
        {
            SelectDevice(m_iPointstick);

            PointstickButton pointstickButton = new PointstickButton();

            pointstickButton.bButtonsOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled));
            pointstickButton.bThreeButtonPointstick = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad));
            pointstickButton.dDoubleClickSpeed = 1100 - CI_DOUBLECLICKSPEED_DEFAULT;
            pointstickButton.iLeftButtonAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_LeftButton);
            pointstickButton.iRightButtonAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_RightButton);
            pointstickButton.iMiddleButtonAssignment = GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_MiddleButton);
            pointstickButton.sLeftButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_LEFTBUTTON_RUNAPP);
            pointstickButton.sRightButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_RIGHTBUTTON_RUNAPP);
            pointstickButton.sMiddleButtonExePath = GetValueFromRegistry(m_sRegistryPointstickPluginConfig, REGID_MIDDLEBUTTON_RUNAPP);

            return pointstickButton;
        }

        internal void SavePointstickSettings(PointstickButton pointstickButton, bool bIsPersist = true)
        {
            SelectDevice(m_iPointstick);

            if (pointstickButton.bButtonsOn != CurrentPointstickButton.bButtonsOn)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ButtonsEnabled, Conversion.ToInt(pointstickButton.bButtonsOn));
                if (bResult)
                {
                    CurrentPointstickButton.bButtonsOn = pointstickButton.bButtonsOn;
                }
            }

            if (pointstickButton.dDoubleClickSpeed != CurrentPointstickButton.dDoubleClickSpeed)
            {
                bool bResult = SetDoubleClickSpeed(pointstickButton.dDoubleClickSpeed);
                if (bResult)
                {
                    CurrentPointstickButton.dDoubleClickSpeed = pointstickButton.dDoubleClickSpeed;
                }
            }

            if (pointstickButton.iLeftButtonAssignment != CurrentPointstickButton.iLeftButtonAssignment
                || pointstickButton.sLeftButtonExePath != CurrentPointstickButton.sLeftButtonExePath)
            {
                if (SaveButtonAssignment((int)DeviceProperty.DP_LeftButton, pointstickButton.iLeftButtonAssignment, m_sRegistryPointstickPluginConfig, REGID_LEFTBUTTON_RUNAPP, pointstickButton.sLeftButtonExePath))
                {
                    CurrentPointstickButton.iLeftButtonAssignment = pointstickButton.iLeftButtonAssignment;
                    CurrentPointstickButton.sLeftButtonExePath = pointstickButton.sLeftButtonExePath;
                }
            }

            if (pointstickButton.iRightButtonAssignment != CurrentPointstickButton.iRightButtonAssignment
                || pointstickButton.sRightButtonExePath != CurrentPointstickButton.sRightButtonExePath)
            {
                if (SaveButtonAssignment((int)DeviceProperty.DP_RightButton, pointstickButton.iRightButtonAssignment, m_sRegistryPointstickPluginConfig, REGID_RIGHTBUTTON_RUNAPP, pointstickButton.sRightButtonExePath))
                {
                    CurrentPointstickButton.iRightButtonAssignment = pointstickButton.iRightButtonAssignment;
                    CurrentPointstickButton.sRightButtonExePath = pointstickButton.sRightButtonExePath;
                }
            }

            if (pointstickButton.iMiddleButtonAssignment != CurrentPointstickButton.iMiddleButtonAssignment
                || pointstickButton.sMiddleButtonExePath != CurrentPointstickButton.sMiddleButtonExePath)
            {
                if (SaveButtonAssignment((int)DeviceProperty.DP_MiddleButton, pointstickButton.iMiddleButtonAssignment, m_sRegistryPointstickPluginConfig, REGID_MIDDLEBUTTON_RUNAPP, pointstickButton.sMiddleButtonExePath))
                {
                    CurrentPointstickButton.iMiddleButtonAssignment = pointstickButton.iMiddleButtonAssignment;
                    CurrentPointstickButton.sMiddleButtonExePath = pointstickButton.sMiddleButtonExePath;
                }
            }

            if (pointstickButton.bThreeButtonPointstick != CurrentPointstickButton.bThreeButtonPointstick)
            {
                bool bResult = SetProperty(m_synDevice, (int)DeviceProperty.DP_ThreeButtonTouchPad, Conversion.ToInt(pointstickButton.bThreeButtonPointstick));
                if (bResult)
                {
                    CurrentPointstickButton.bThreeButtonPointstick = pointstickButton.bThreeButtonPointstick;
                }
            }

            if (bIsPersist)
            {
                PersistState();
            }
        }
        #endregion Pointstick

        #region Queries

        /// <summary>
        /// Whether the touchpad is turned on: the device state the sensitivity page switches.
        /// </summary>
        internal bool IsDeviceStatusOn()
        {
            SelectDevice(m_iTouchpad);

            return Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_DeviceStatus));
        }

        /// <summary>
        /// From the capability flags read when the device was created.
        /// </summary>
        internal bool IsImageSensor()
        {
            return Conversion.GetFlagValue(m_iCapabilities, (int)DPCapabilities.fpBit_ImagingSensor);
        }

        internal bool IsPS2Device()
        {
            SelectDevice(m_iTouchpad);

            return GetProperty(m_synDevice, (int)DeviceProperty.DP_ConnectionType) == (int)SYNCTRLLib.SynConnectionType.SE_ConnectionPS2;
        }

        /// <summary>
        /// Windows 8 and 8.1 (6.2 and 6.3), as the Devices page reads the version.
        /// </summary>
        internal bool IsOsWin8()
        {
            Version version = Environment.OSVersion.Version;
            return version.Major == 6 && (version.Minor == 2 || version.Minor == 3);
        }

        internal bool IsOsWin10()
        {
            return Environment.OSVersion.Version.Major == 10;
        }

        // UI options of the machine, DWORDs under the local-machine defaults key; absent or 0 is off.
        internal bool IsWin7UI2013()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "Win7UI2013") != 0;
        }

        internal bool IsWin8TouchpadUIWithScrollZoom()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "Win8TouchpadUIWithScrollZoom") != 0;
        }

        internal bool IsTouchpadUIWithZigzagGesture()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "TouchpadUIWithZigzagGesture") != 0;
        }

        internal bool IsTouchpadUITopEdgeSwipeGesture()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "TouchpadUITopEdgeSwipeGesture") != 0;
        }

        internal bool IsUIWithDisableNavigationInButtonZoneCheckbox()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "UIWithDisableNavigationInButtonZoneCheckbox") != 0;
        }

        internal bool IsCPLNoBlankScreen()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "CPLNoBlankScreen") != 0;
        }

        internal bool Is4FLRAlterdTooltip()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "4FLRAlterdTooltip") != 0;
        }

        internal bool GeteeiStickScrollingFeature()
        {
            return GetIntValueFromLocalMachineRegistry(REGID_SYNTP_DEFAULT, "eeiStickScrollingFeature") != 0;
        }
        #endregion Queries

        /// <summary>
        /// Fixed when the device was created; it is not re-read here.
        /// </summary>
        internal bool IsClickpad()
        {
            return m_bIsClickpad;
        }

        /// <summary>
        /// Fixed at device creation; always false when the pad is not a clickpad.
        /// </summary>
        internal bool IsClickpadOmniMode()
        {
            return m_bIsClickpadOmniMode;
        }

        internal bool GetHasTouchpadMiddleButton()
        {
            SelectDevice(m_iTouchpad);

            // A failed boolean read returns -1, which is passed to Conversion.ToBool unchanged.
            return Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_MiddleButtonSupported));
        }


        internal bool GetIsVScroll()
        {
            SelectDevice(m_iTouchpad);

            // Same pattern: the touchpad is selected, then one boolean capability is read.
            return Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_TwoFingerScrollSupported));
        }


        internal bool GetIsMultiFingerCapable()
        {
            SelectDevice(m_iTouchpad);

            // Reads whether the device reports multi-finger support, after selecting the touchpad.
            return Conversion.ToBool(GetBooleanProperty(m_synDevice, (int)DeviceProperty.DP_MultiFingerDevice));
        }

        /// <summary>
        /// Both branches select the touchpad and write one of two enum values. The true branch
        /// writes USB_MOUSE_ENABLE, the false branch USB_MOUSE_DISABLE.
        /// </summary>
        internal void DisableTouchpadPointstickWithUSBMouseOn(bool usbMouseOn)
        {
            if (usbMouseOn)
            {
                SelectDevice(m_iTouchpad);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn, (int)USBMouseOn.USB_MOUSE_ENABLE);
            }
            else
            {
                SelectDevice(m_iTouchpad);
                SetProperty(m_synDevice, (int)DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn, (int)USBMouseOn.USB_MOUSE_DISABLE);
            }

            // Ignore 'bIsPersist' it must always persist.
            PersistState();
        }

        internal bool GetDisableTouchpadPointstickWithUSBMouseOn()
        {
            SelectDevice(m_iTouchpad);
            // A failed read (-1) is passed to Conversion.ToBool like any other value.
            return Conversion.ToBool(GetProperty(m_synDevice, (int)DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn));
        }

        public TouchpadMouseDetectionSettings GetDefaultMouseDetectionSettings()
        {
            SelectDevice(m_iTouchpad);
            TouchpadMouseDetectionSettings touchpadMouseDetection = new TouchpadMouseDetectionSettings();
            // Built from the driver's default value of the same property that
            // DisableTouchpadPointstickWithUSBMouseOn writes.
            touchpadMouseDetection.m_bDisableTouchpadPointstickWithUsbMouseOn = Conversion.ToBool(GetPropertyDefault(m_synDevice, (int)DeviceProperty.DP_DisableTouchpadPointstickWithUSBMouseOn));

            return touchpadMouseDetection;
        }
    }
}
