/*
 * Declares the COM types for receiving touchpad events and the enumerations used when reading
 * device state. Three dispatch-only event interfaces each expose one member at dispatch ID 1, and
 * the COM control calls it through connection-point advise: a display message, a general
 * notification reason, or a bare packet signal. The enumerations carry the numeric codes exchanged
 * with the control. The zone, scrolling and state values are single bits meant to be combined and
 * tested with bitwise AND, while the profile results are distinct codes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace SYNCTRLLib
{
    #region ISynDisplayCtrlEvents Interface

    /// <summary>
    /// Welberex's display notifications interface.
    /// Welberex's client need to establish an event connection using the
    /// Microsoft Visual's VB or VC IDE (connection point advise) in order
    /// to receive display notifications from Welberex's libraries.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("763FF858-421F-4E12-B5A5-C63B9285AF57")]
    [TypeLibType(4096)]
    [ComImport]
    public interface _ISynDisplayCtrlEvents
    {
        /// <summary>
        /// The control invokes this through IDispatch with member ID 1, so the DispId must stay 1
        /// for messages to reach a managed sink, whatever the method is named.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnMessage(SynDisplayMessage eMessage);
    }


    #endregion

    #region ISynAPICtrlEvents Interface

    /// <summary>
    /// Welberex's notifications interface.
    /// Welberex's client need to establish an event connection using the
    /// Microsoft Visual's VB or VC IDE (connection point advise) in order
    /// to receive notification from Welberex's libraries.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("093E1E71-478B-43A0-8A02-3E3074B081E0")]
    [ComImport]
    [TypeLibType(4096)]
    public interface _ISynAPICtrlEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature exactly as declared, with no HRESULT-to-exception
        /// translation; delivery still depends only on dispatch ID 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(1)]
        void OnNotify(SynNotificationReason eReason);
    }


    #endregion

    #region ISynDeviceCtrlEvents Interface

    /// <summary>
    /// Welberex's device packet notifications interface.
    /// SynAPI client need to establish an event connection using the
    /// Microsoft Visual's VB or VC IDE (connection point advise) in order
    /// to receive event notification from Welberex's libraries.
    /// </summary>
    [TypeLibType(4096)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("67FE52E0-3DD2-4BBF-9DA2-D795317F6531")]
    public interface _ISynDeviceCtrlEvents
    {
        /// <summary>
        /// The call carries no arguments; it only signals that a packet arrived.
        /// </summary>
        [DispId(1)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPacket();
    }


    #endregion

    #region enum SynRequiredVersion

    /// <summary>
    /// Use it to verify that the installed version of Syanptics DLLs and device driver
    /// corresponds to the versions expected by SynAPI Client.
    /// Enumerator of required Welberex version.
    /// Syanptics versions are expressed through this nested format: XXX.YYY.ZZ.BBB where
    /// XXX, YYY, ZZ, and BBB are respectively the major, releasy, patch and build number
    /// of the correspoding software component.  Build number are expressed in hexadecimal
    /// </summary>
    public enum SynRequiredVersion
    {
        /// <summary>
        /// Both members share one underlying value, so converting that value back with ToString or
        /// Enum.GetName may return either name.
        /// </summary>
        SE_RequiredDriverVersion = 0x70C0900,
        SE_RequiredSynCOMDllVersion = 0x70C0900
    }
    #endregion

    #region enum SynValidateProperty

    /// <summary>
    /// Access Enumerator to SynDevice and SynAPI properties
    /// </summary>
    public enum SynValidateProperty
    {
        // Indicates that the property is read-only
        SP_Read = 0,

        // Indicates that the property is write-only
        SP_Write = 1,

        // Indicates that the property is both readable and writeable
        SP_ReadWrite = 2
    }
    #endregion

    #region enum SynZoneID
    /// <summary>
    /// Enumerator of SynTP touch pad zone identifier.
    /// </summary>
    public enum SynZoneID
    {
        // value indicates that a zone has not been found yet
        SE_ZoneID_None = 0,

        // zone identifier
        SE_ZoneID_LeftButton = 0x0000001,
        /// <summary>
        /// Zone IDs are distinct powers of two, so several can be ORed together. For example,
        /// LeftButton | RightButton gives 3. Because the enum lacks [Flags], ToString on such a
        /// combination prints the number.
        /// </summary>
        SE_ZoneID_RightButton = 0x0000002,
        SE_ZoneID_MiddleButton = 0x0000004,
        SE_ZoneID_OmniModeCorner = 0x0000800,
        SE_ZoneID_TopLeft = 0x1000000,
        SE_ZoneID_TopRight = 0x2000000,
        SE_ZoneID_BottomLeft = 0x4000000,
        SE_ZoneID_BottomRight = 0x8000000,
        SE_ZoneID_UpButton = 0x10000000,
        SE_ZoneID_DownButton = 0x20000000
    }
    #endregion

    #region enum SynProfileCommandResult

    /// <summary>
    /// Enumerator of profile command result code.
    /// </summary>
    public enum SynProfileCommandResult
    {
        /// <summary>
        /// The codes are declared out of numeric order, and only 1 means success. No member is 0,
        /// so a default-initialized result matches none of them.
        /// </summary>
        SE_ProfileCommandFailed = 2,
        SE_ProfileCommandOK = 1,
        SE_ProfileIsDirty = 6,

        /// <summary>
        /// IsDirty (6) and IsNotDirty (7) report a profile state rather than a failure.
        /// </summary>
        SE_ProfileIsNotDirty = 7,
        SE_ProfileReadError = 4,
        SE_ProfileUnknownCommand = 3,
        SE_ProfileWriteError = 5
    }
    #endregion

    #region enum SynScrollingFlags

    /// <summary>
    /// enumerator of scrolling capability flag.
    /// </summary>
    public enum SynScrollingFlags
    {

        /// <summary>
        /// Each flag is its own bit, so a capability mask is tested with (mask &amp; flag) != 0.
        /// For example, a mask of 5 has Enabled (1) and Momentum (4) set.
        /// </summary>
        SF_ScrollingAxisSwapped = 128, // swap axis positions
        SF_ScrollingEdgeMotion = 2, // if edge motion has been enabled
        SF_ScrollingEnabled = 1, // if scrolling has been enabled
        SF_ScrollingMomentum = 4, // if momentum has been enabled
        SF_ScrollingReversed = 64, // reverse scrolling direction
        SF_ScrollingUnderPointer = 8  // if scroll having been enabled under pointer
    }
    #endregion

    #region enum SynStateFlags

    /// <summary>
    /// enumeration of gestures flags.
    /// </summary>
    public enum SynStateFlags
    {
        /// <summary>
        /// 8192 is a single bit (0x2000), so it is tested with AND against a state value rather
        /// than compared for equality.
        /// </summary>
        SF_StateFinger = 8192
    }
    #endregion
}
