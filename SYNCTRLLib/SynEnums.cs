/*
 * Constants for the touchpad driver's SYNCTRLLib interface: property ids, device and event kinds,
 * and bit flags. The property enums give out ids in blocks, and each block's Last member is 256
 * above its First. The flag enums are masks combined with |, and some have composite members. A
 * few enums pack small fields into one int through Bit/Mask or Offset/Mask pairs. Several enums
 * give one value two names, so Enum.ToString or a switch cannot tell those names apart.
 */
namespace SYNCTRLLib {
    using System;

    #pragma warning disable 1591

    /// <summary>
    /// Ids climb by one from SP_DeviceStringFirst + 1, and SP_DeviceStringLast, which SP_StringLast
    /// equals, is 256 above SP_DeviceStringFirst, so a test First &lt; id &lt; Last covers the
    /// block.
    /// </summary>
    public enum SynDeviceStringProperty {
        SP_DeviceStringFirst = 268436992,
        SP_ModelString = 268436993,
        SP_PnPID = 268436994,
        SP_ShortName = 268436995,
        SP_ProductSubclassConfigKey = 268436996,
        SP_DeviceStringLast = 268437248,
        SP_StringLast = 268437248,
    }

    /// <summary>
    /// Both members hold the same value, so they compare equal and cannot be told apart at run
    /// time.
    /// </summary>
    public enum SynRequiredVersion {
        SE_RequiredDriverVersion = 118229248,
        SE_RequiredSynCOMDllVersion = 118229248,
    }

    /// <summary>
    /// SE_DeviceUnknown equals SE_DeviceAny (0), SE_DeviceTouchScreen equals SE_DeviceTouchPad (2)
    /// and SE_DeviceTouchDisplay equals SE_DevicecPad (7). A switch can list only one name of each
    /// pair, since two case labels with one value do not compile.
    /// </summary>
    public enum SynDeviceType {
        SE_DeviceAny = 0,
        SE_DeviceMouse = 1,
        SE_DeviceTouchPad = 2,
        SE_DeviceWheelMouse = 3,
        SE_DeviceIBMCompatibleStick = 4,
        SE_DeviceStyk = 5,
        SE_DeviceFiveButtonWheelMouse = 6,
        SE_DevicecPad = 7,
        SE_DeviceControlBar = 8,
        SE_DeviceRGBControlBar = 9,
        SE_DeviceUnAuthenticatedTouchPad = 10,
        SE_DeviceNGIPS2Legacy = 11,
        SE_DeviceUnknown = 0,
        SE_DeviceTouchDisplay = 7,
        SE_DeviceTouchScreen = 2,
    }

    public enum SynDisplayAquisitionMethod {
        SE_AcquireCooperative = 0,
        SE_AcquireExclusive = 1,
        SE_AcquirePassive = 2,
    }

    public enum SynDisplayFlags {
        SF_DisplayNone = 0,
        SF_DisplayPresent = 1,
    }

    public enum SynDisplayMessage {
        SE_AcquisitionLost = 1,
        SE_AcquisitionGained = 2,
        SE_BackgroundImageChanged = 3,
    }

    /// <summary>
    /// SP_DisplayFirst equals SP_PacketLast, so a range test that includes both ends of each block
    /// would put that one id in both blocks.
    /// </summary>
    public enum SynDisplayProperty {
        SP_DisplayFirst = 268436480,
        SP_BackLightState = 268436481,
        SP_DisplayRows = 268436482,
        SP_DisplayColumns = 268436483,
        SP_DisplayOwned = 268436484,
        SP_BackLightOnOffOnce = 268436485,
        SP_DisplayLast = 268436736,
    }

    /// <summary>
    /// Each field is read as (flags &amp; Mask) &gt;&gt; Bit. For 0x0203 the current finger count
    /// is 0x03 &gt;&gt; 0 = 3 and the stroke count is 0x0200 &gt;&gt; 8 = 2. The secondary mask is
    /// negative because it holds bit 31, and shifting a signed int right by 24 copies that sign
    /// bit, so cast to uint first or mask with 0xFF after the shift.
    /// </summary>
    public enum SynExtendedFingerFlags {
        SF_CurrentFingerCountBit = 0,
        SF_CurrentFingerCountMask = 255,
        SF_StrokeFingerCountBit = 8,
        SF_StrokeFingerCountMask = 65280,
        SF_PrimaryFingerContactIDBit = 16,
        SF_PrimaryFingerContactIDMask = 16711680,
        SF_SecondaryFingerContactIDBit = 24,
        SF_SecondaryFingerContactIDMask = -16777216,
    }

    public enum SynExtendedStateFlags {
        SF_StateScrollFinger = 256,
        SF_Momentum = 65536,
        SF_NearKeyPress = 131072,
        SF_NearHighPalmW = 2097152,
    }

    /// <summary>
    /// Bits 9 through 27 each name one finger state, and bits 30 and 31 add two more, which is why
    /// SF_FingerTap3 is negative.
    /// </summary>
    public enum SynFingerFlags {
        SF_FingerProx = 512,
        SF_FingerTouch = 1024,
        SF_FingerHeavy = 2048,
        SF_FingerPress = 4096,
        SF_FingerPresent = 8192,
        SF_FingerPossTap = 16384,
        SF_FingerStylus = 32768,
        SF_FingerTap = 65536,
        SF_FingerDrag = 131072,
        SF_FingerDragLock = 262144,
        SF_FingerPrimGest = 524288,
        SF_FingerSecGest = 1048576,
        SF_FingerAuxGest = 2097152,
        SF_FingerMotion = 4194304,
        SF_FingerMoving = 8388608,
        SF_FingerTopLeftTap = 16777216,
        SF_FingerTopRightTap = 33554432,
        SF_FingerBottomLeftTap = 67108864,
        SF_FingerBottomRightTap = 134217728,
        SF_FingerTap2 = 1073741824,
        SF_FingerTap3 = -2147483648,
        /// <summary>
        /// SF_FingerAllCorner is the four corner taps ORed together: 16777216 + 33554432 + 67108864
        /// + 134217728 = 251658240. SF_FingerAllTap is those corners plus SF_FingerTap2 and
        /// SF_FingerTap3 (0xCF000000), and it leaves out SF_FingerTap.
        /// </summary>
        SF_FingerAllCorner = 251658240,
        SF_FingerAllTap = -822083584,
        /// <summary>
        /// SF_FingerAllGest adds SF_FingerPress and bits 16 to 21 (SF_FingerTap through
        /// SF_FingerAuxGest) to SF_FingerAllTap, while SF_FingerAsButton adds only the three
        /// gesture bits 19 to 21.
        /// </summary>
        SF_FingerAllGest = -817950720,
        SF_FingerAsButton = -818413568,
        /// <summary>
        /// As unsigned this is 0xCFFFFE00: every bit from SF_FingerProx to SF_FingerTap3, with bits
        /// 28 and 29 clear, which no member uses.
        /// </summary>
        SF_FingerAll = -805306880,
    }

    public enum SynFlushMethod {
        SE_FlushSynchronous = 0,
        SE_FlushAsynchronous = 1,
    }

    /// <summary>
    /// Single actions run from 1 to 14 and the three gesture kinds start at 1000, so a threshold
    /// separates the two kinds, while -1 and 0 sit below both.
    /// </summary>
    public enum SynGestureActionEvent {
        SE_GestureAction_Undefined = -1,
        SE_Cancel_Gesture = 0,
        SE_Action_ScrollUp = 1,
        SE_Action_ScrollDown = 2,
        SE_Action_ScrollLeft = 3,
        SE_Action_ScrollRight = 4,
        SE_Action_PageUp = 5,
        SE_Action_PageDown = 6,
        SE_Action_ArrowUp = 7,
        SE_Action_ArrowDown = 8,
        SE_Action_ArrowLeft = 9,
        SE_Action_ArrowRight = 10,
        SE_Action_PlayPause = 11,
        SE_Action_Stop = 12,
        SE_Action_Next = 13,
        SE_Action_Previous = 14,
        SE_Gesture_Scroll = 1000,
        SE_Gesture_Zoom = 1001,
        SE_Gesture_Rotate = 1002,
    }

    public enum SynGestureActionNotifyFlag {
        SF_GestureActionNotify_None = 0,
        SF_GestureActionNotify_Scroll = 1,
        SF_GestureActionNotify_Zoom = 2,
        SF_GestureActionNotify_Rotate = 4,
        SF_GestureActionNotify_Single = 16,
    }

    public enum SynGestureActionNotifyFlagEx {
        SF_GestureActionNotify_AlwaysNotified_Enabled = 1,
    }

    public enum SynGestureActionSubType {
        SF_GestureActionSubType_None = 0,
        SF_GestureActionSubType_Scroll_Horizontal = 1,
        SF_GestureActionSubType_Scroll_Vertical = 2,
    }

    /// <summary>
    /// SF_GesturePressToSelect shares bit 0 with SF_GestureTap, so a mask test cannot tell them
    /// apart. SF_GestureTapMask is 7, the tap, drag and drag-lock bits, and SF_GestureAll is 511,
    /// bits 0 through 8.
    /// </summary>
    public enum SynGestures {
        SF_GestureTap = 1,
        SF_GesturePressToSelect = 1,
        SF_GestureDrag = 2,
        SF_GestureDragLock = 4,
        SF_GestureTapMask = 7,
        SF_GesturePressureDrag = 8,
        SF_GestureReleaseToSelect = 16,
        SF_GestureMiddleTapToHelp = 32,
        SF_GestureMiddleButtonLock = 64,
        SF_GestureMiddleButtonBlock = 128,
        SF_GestureTapSuppress = 256,
        SF_GestureAll = 511,
    }

    public enum SynHardwareBroadcastFlags {
        SF_Detect = 0,
        SF_Configure = 1,
    }

    public enum SynIlluminationBrightnessState {
        SE_Illumination_Half_Brightness = 1,
        SE_Illumination_Full_Brightness = 2,
    }

    public enum SynIlluminationEnabledState {
        SE_Illumination_Disabled = 0,
        SE_Illumination_Enabled = 1,
        SE_Illumination_State_Mask = 255,
    }

    /// <summary>
    /// A group is stored as group &lt;&lt; SE_Illumination_Group_Offset and read back as (value
    /// &amp; SE_Illumination_Group_Mask) &gt;&gt; 8. That leaves the low byte, which
    /// SE_Illumination_State_Mask selects, for a state, so group 2 with state 1 packs to (2
    /// &lt;&lt; 8) | 1 = 513.
    /// </summary>
    public enum SynIlluminationGroup {
        SE_Illumination_All_LEDs = 0,
        SE_Illumination_Pulsing_LED = 1,
        SE_Illumination_Button_LED = 2,
        SE_Illumination_Group_Offset = 8,
        SE_Illumination_Group_Mask = 65280,
    }

    public enum SynIlluminationState {
        SE_Illumination_Off = 0,
        SE_Illumination_On = 1,
    }

    /// <summary>
    /// Every member but the mask has all bits above the low byte set, and value &amp; SE_ActionMask
    /// leaves one bit per button: -256 gives 0, -255 gives 1, -254 gives 2, -252 gives 4, -248
    /// gives 8 and -240 gives 16.
    /// </summary>
    public enum SynNonPlugInAction {
        SE_ActionNone = -256,
        SE_ActionPrimary = -255,
        SE_ActionSecondary = -254,
        SE_ActionAuxilliary = -252,
        SE_ActionButton4 = -248,
        SE_ActionButton5 = -240,
        SE_ActionMask = 255,
    }

    public enum SynNotificationFromApps {
        SF_Workspace_Leave = 1,
        SF_Workspace_Enter = 2,
    }

    /// <summary>
    /// Each reason is its own bit, so several can be ORed into one value and tested with &amp;.
    /// </summary>
    public enum SynNotificationReason {
        SE_Configuration_Changed = 1,
        SE_DeviceRemoved = 2,
        SE_DeviceAdded = 4,
        SE_InternalPS2DeviceDisabled = 8,
        SE_InternalPS2DeviceInCompatibilityMode = 16,
        SE_ForeignDeviceChanged = 256,
        SE_DeviceModeChanged = 1024,
    }

    /// <summary>
    /// Ids climb by one from SP_PacketFirst + 1, and SP_ZXRaw reuses the value of SP_XRaw, so a
    /// lookup by value may return either name; SP_PacketLast is 256 above SP_PacketFirst.
    /// </summary>
    public enum SynPacketProperty {
        SP_PacketFirst = 268436224,
        SP_AssociatedDeviceHandle = 268436225,
        SP_SequenceNumber = 268436226,
        SP_TimeStamp = 268436227,
        SP_XRaw = 268436228,
        SP_ZXRaw = 268436228,
        SP_YRaw = 268436229,
        SP_ZRaw = 268436230,
        SP_ZYRaw = 268436231,
        SP_W = 268436232,
        SP_X = 268436233,
        SP_Y = 268436234,
        SP_Z = 268436235,
        SP_XDelta = 268436236,
        SP_YDelta = 268436237,
        SP_ZDelta = 268436238,
        SP_XMickeys = 268436239,
        SP_YMickeys = 268436240,
        SP_AnachronisticState = 268436241,
        SP_FingerState = 268436242,
        SP_ExtendedState = 268436243,
        SP_ButtonState = 268436244,
        SP_ExtraFingerState = 268436245,
        SP_WheelDelta = 268436246,
        SP_FingerIndex = 268436247,
        SP_GroupNumber = 268436248,
        SP_SubType = 268436249,
        SP_ExtendedState2 = 268436250,
        SP_PacketLast = 268436480,
    }

    public enum SynPersistFlags {
        SF_PersistMachine = 0,
    }

    /// <summary>
    /// The values are consecutive except that 4 and 29 have no member, so Enum.IsDefined is false
    /// for those two.
    /// </summary>
    public enum SynPlugInAction {
        SE_StartButton = 0,
        SE_MinimizeApp = 1,
        SE_RestoreApp = 2,
        SE_MaximizeApp = 3,
        SE_RunApp = 5,
        SE_ScrollLock = 6,
        SE_ScrollUp = 7,
        SE_ScrollDown = 8,
        SE_ScrollLeft = 9,
        SE_ScrollRight = 10,
        SE_NoAction = 11,
        SE_Gesture = 12,
        SE_DoubleClick = 13,
        SE_BrowseBack = 14,
        SE_BrowseForward = 15,
        SE_BrowseURL = 16,
        SE_BrowseReload = 17,
        SE_BrowseStop = 18,
        SE_PageUp = 19,
        SE_PageDown = 20,
        SE_MouseCP = 21,
        SE_CloseApp = 22,
        SE_ArrowUp = 23,
        SE_ArrowDown = 24,
        SE_ArrowLeft = 25,
        SE_ArrowRight = 26,
        SE_StickScroll = 27,
        SE_KeyboardMacro = 28,
        SE_StickMagnify = 30,
        SE_AVPlay = 31,
        SE_AVStop = 32,
        SE_AVBack = 33,
        SE_AVForward = 34,
        SE_ToggleDeviceOnOff = 35,
        SE_Launch_Email = 36,
        SE_Launch_Browser = 37,
        SE_Print = 38,
        SE_ButtonModeOn = 39,
        SE_ButtonModeOff = 40,
        SE_VolUp = 41,
        SE_VolDown = 42,
        SE_VolMute = 43,
        SE_Launch_MediaPlayer = 44,
        SE_Record = 45,
        SE_WindowsSearch = 46,
        SE_ScrollLockMomentary = 47,
        SE_ButtonModeMomentary = 48,
        SE_ChangeRegistryValue = 49,
        SE_SendWindowMessage = 50,
        SE_BrowserHome = 51,
        SE_NewMailMessage = 52,
        SE_GetSendMail = 53,
        SE_ReplyToMail = 54,
        SE_ForwardMail = 55,
        SE_MinimizeAllWindows = 56,
        SE_MouseMacro = 57,
        SE_Escape = 58,
        SE_Enter = 59,
        SE_WmAppVolumeUp = 60,
        SE_WmAppVolumeDown = 61,
        SE_WmAppVolumeMute = 62,
        SE_MSExcelAppRotateCW = 63,
        SE_MSExcelAppRotateCCW = 64,
        SE_MSWordAppRotateCW = 65,
        SE_MSWordAppRotateCCW = 66,
        SE_MSPowerPointAppRotateCW = 67,
        SE_MSPowerPointAppRotateCCW = 68,
        SE_BlackScreen = 69,
        SE_LockComputer = 70,
        SE_ButtonToggle = 71,
        SE_ActivateScrybe = 72,
    }

    public enum SynProfileCommand {
        SE_ProfileLoad = 1,
        SE_ProfileSave = 2,
        SE_ProfileCheckDirtyFlag = 3,
    }

    public enum SynProfileCommandResult {
        SE_ProfileCommandOK = 1,
        SE_ProfileCommandFailed = 2,
        SE_ProfileUnknownCommand = 3,
        SE_ProfileReadError = 4,
        SE_ProfileWriteError = 5,
        SE_ProfileIsDirty = 6,
        SE_ProfileIsNotDirty = 7,
    }

    public enum SynScrollingFlags {
        SF_ScrollingEnabled = 1,
        SF_ScrollingEdgeMotion = 2,
        SF_ScrollingMomentum = 4,
        SF_ScrollingUnderPointer = 8,
        SF_ScrollingReversed = 64,
        SF_ScrollingAxisSwapped = 128,
    }

    public enum SynStateFlags {
        SF_StateFinger = 8192,
    }

    public enum SynValidateProperty {
        SP_Read = 0,
        SP_Write = 1,
        SP_ReadWrite = 2,
    }

    /// <summary>
    /// The four corner zones use the same bits as the corner-tap members of SynFingerFlags
    /// (16777216 to 134217728) and the button zones use bits 0 to 2, so zones can be ORed into one
    /// mask.
    /// </summary>
    public enum SynZoneID {
        SE_ZoneID_None = 0,
        SE_ZoneID_LeftButton = 1,
        SE_ZoneID_RightButton = 2,
        SE_ZoneID_MiddleButton = 4,
        SE_ZoneID_OmniModeCorner = 2048,
        SE_ZoneID_TopLeft = 16777216,
        SE_ZoneID_TopRight = 33554432,
        SE_ZoneID_BottomLeft = 67108864,
        SE_ZoneID_BottomRight = 134217728,
        SE_ZoneID_UpButton = 268435456,
        SE_ZoneID_DownButton = 536870912,
    }

}
