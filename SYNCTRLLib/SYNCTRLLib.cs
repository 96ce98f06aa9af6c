/*
 * Declares managed bindings for a COM control library. The enums supply the integer keys and bit
 * values that its controls take, and the three dual interfaces expose an API control, a device
 * control and a display control. Writing new on SynAPICtrl or SynDeviceCtrl creates the matching
 * coclass named by its CoClass attribute. Calls then reach the COM object through the interface
 * slots in declared order, each also tagged with a dispatch ID. The bit enums lack the Flags
 * attribute, so a combined value prints as a number from ToString, and bits must be tested with &
 * rather than ==.
 */
namespace SYNCTRLLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// SynConnectionType
    /// </summary>
    public enum SynConnectionType {
        
        /// <summary>
        /// SE_ConnectionAny and SE_ConnectionUnknown share the value 0, so a stored 0 cannot say
        /// which was meant, and Enum.ToString on it returns one of the two names without a defined
        /// choice.
        /// </summary>
        SE_ConnectionAny = 0,
        
        SE_ConnectionUnknown = 0,
        
        /// <summary>
        /// The remaining connection kinds are plain sequential values 1 to 5, one per connection,
        /// not bits, so they are compared with == and never combined.
        /// </summary>
        SE_ConnectionCOM = 1,
        
        SE_ConnectionPS2 = 2,
        
        SE_ConnectionUSB = 3,
        
        SE_ConnectionSMB = 4,
        
        SE_ConnectionI2C = 5,
    }
    
    /// <summary>
    /// SynDeviceMode
    /// </summary>
    public enum SynDeviceMode {
        
        /// <summary>
        /// Two plain values, 0 and 1, choose one mode; they are not bits to combine.
        /// </summary>
        SE_ModePointing = 0,
        
        SE_ModeButton = 1,
    }
    
    /// <summary>
    /// SynButtonFlags
    /// </summary>
    public enum SynButtonFlags {
        
        /// <summary>
        /// The button members are single bits, except the combined masks at the end; value 8 is not
        /// taken by any member, though SF_ButtonAnyPhysical includes it.
        /// </summary>
        SF_ButtonLeft = 1,
        
        SF_ButtonRight = 2,
        
        SF_ButtonMiddle = 4,
        
        /// <summary>
        /// SF_ButtonDown is 32 and SF_ButtonUp is 16, declared out of value order; both are
        /// separate bits and may be set together with a button bit, for example 1 | 32 = 33 for
        /// left plus down.
        /// </summary>
        SF_ButtonDown = 32,
        
        SF_ButtonUp = 16,
        
        SF_Button4 = 64,
        
        SF_Button5 = 128,
        
        /// <summary>
        /// SF_ButtonExtended1 to SF_ButtonExtended8 take consecutive bits 256 through 32768, each
        /// double the one before, filling the upper byte of the low 16 bits.
        /// </summary>
        SF_ButtonExtended1 = 256,
        
        SF_ButtonExtended2 = 512,
        
        SF_ButtonExtended3 = 1024,
        
        SF_ButtonExtended4 = 2048,
        
        SF_ButtonExtended5 = 4096,
        
        SF_ButtonExtended6 = 8192,
        
        SF_ButtonExtended7 = 16384,
        
        SF_ButtonExtended8 = 32768,
        
        /// <summary>
        /// The reported bits run 65536, 131072, 262144, 524288 for left, right, middle and 4, but
        /// SF_ButtonReported5 jumps to 16777216, above the virtual bits, so reported bits are not
        /// one contiguous range.
        /// </summary>
        SF_ButtonReportedLeft = 65536,
        
        SF_ButtonReportedRight = 131072,
        
        SF_ButtonReportedMiddle = 262144,
        
        SF_ButtonReported4 = 524288,
        
        SF_ButtonReported5 = 16777216,
        
        /// <summary>
        /// The virtual bits run 1048576, 2097152, 4194304, 8388608 for left, right, middle and 4,
        /// while SF_ButtonVirtual5 is 33554432, the highest single button bit here.
        /// </summary>
        SF_ButtonVirtualLeft = 1048576,
        
        SF_ButtonVirtualRight = 2097152,
        
        SF_ButtonVirtualMiddle = 4194304,
        
        SF_ButtonVirtual4 = 8388608,
        
        SF_ButtonVirtual5 = 33554432,
        
        /// <summary>
        /// 65280 is 256 + 512 + 1024 + 2048 + 4096 + 8192 + 16384 + 32768, all eight extended bits;
        /// SF_ButtonAnyExtended below has the same value, so either name gives the same mask.
        /// </summary>
        SF_ButtonExtendedAll = 65280,
        
        /// <summary>
        /// 49283072 is 1048576 + 2097152 + 4194304 + 8388608 + 33554432, the five virtual bits, so
        /// value &amp; SF_ButtonAnyVirtual is nonzero when any virtual button is set.
        /// </summary>
        SF_ButtonAnyVirtual = 49283072,
        
        /// <summary>
        /// 17760256 is 65536 + 131072 + 262144 + 524288 + 16777216, the five reported bits,
        /// including the out-of-line SF_ButtonReported5.
        /// </summary>
        SF_ButtonAnyReported = 17760256,
        
        /// <summary>
        /// 65535 covers every bit below 65536: left, right, middle, up, down, 4, 5, the eight
        /// extended bits and the unnamed bit 8, but no reported or virtual bit.
        /// </summary>
        SF_ButtonAnyPhysical = 65535,
        
        SF_ButtonAnyExtended = 65280,
        
        /// <summary>
        /// 67108863 is 67108864 - 1, every bit from 1 up to 33554432, so it keeps every named
        /// button bit, physical, reported and virtual alike.
        /// </summary>
        SF_ButtonAny = 67108863,
    }
    
    /// <summary>
    /// SynAcquisitionFlags
    /// </summary>
    public enum SynAcquisitionFlags {
        
        /// <summary>
        /// The acquisition values run 0 to 3 as a list, not as bits: 0 | 1 | 2 already yields 3,
        /// the value of SF_AcquireTapAndMotionOnly, so a combined value cannot be told apart from
        /// that member.
        /// </summary>
        SF_AcquireAll = 0,
        
        SF_AcquireMotionOnly = 1,
        
        SF_AcquireWheelOnly = 2,
        
        SF_AcquireTapAndMotionOnly = 3,
    }
    
    /// <summary>
    /// SynActions
    /// </summary>
    public enum SynActions {
        
        /// <summary>
        /// Actions are bits 1, 2 and 4 with 0 for none; SF_ActionAll is 1 | 2 | 4 = 7, so it equals
        /// the three together and nothing more.
        /// </summary>
        SF_ActionNone = 0,
        
        SF_ActionPrimary = 1,
        
        SF_ActionSecondary = 2,
        
        SF_ActionAuxilliary = 4,
        
        SF_ActionAll = 7,
    }
    
    /// <summary>
    /// SynClickPadButtonMode
    /// </summary>
    public enum SynClickPadButtonMode {
        
        /// <summary>
        /// The four button modes take bits 1, 2, 4 and 8, all inside SF_ClickPad_ButtonModeMask
        /// (15), so the mode of a stored value is value &amp; 15.
        /// </summary>
        TP_ClickPad_ClickZones = 1,
        
        TP_ClickPad_ClickButtons = 2,
        
        TP_ClickPad_OmniMode = 4,
        
        TP_ClickPad_OEMOmniMode = 8,
        
        /// <summary>
        /// 36 is 32 + 4, the OmniMode bit plus bit 32, which no other member here names; masking it
        /// with 15 leaves 4, so it reads as OmniMode when only the mode is taken.
        /// </summary>
        TP_ClickPad_NoDebounceOutsideRestingZone_OmniMode = 36,
        
        /// <summary>
        /// 15 is 1 | 2 | 4 | 8; for example 36 &amp; 15 = 4 and (2 | 64) &amp; 15 = 2, dropping
        /// every bit outside the mode field.
        /// </summary>
        TP_ClickPad_ButtonModeMask = 15,
        
        /// <summary>
        /// The remaining bits, 64, 128 and 65536, lie outside the mode mask, so they can be ORed
        /// with any mode without changing what value &amp; 15 returns.
        /// </summary>
        TP_ClickPad_DisableTapInLeftRightButtonZone = 64,
        
        TP_ClickPad_TreatButtonZoneAsDeadZone = 128,
        
        TP_ClickPad_PrimaryClickFirst = 65536,
    }
    
    /// <summary>
    /// SynCapabilitiesFlags
    /// </summary>
    public enum SynCapabilitiesFlags {
        
        /// <summary>
        /// Each capability is a single bit, so a device's capability word is tested per feature
        /// with value &amp; flag; for example 8 | 16 = 24 holds both ClickPad and MultiFinger.
        /// </summary>
        TP_Capabilities_LeftSw = 1,
        
        TP_Capabilities_RightSw = 2,
        
        TP_Capabilities_AuxSw = 4,
        
        TP_Capabilities_ClickPad = 8,
        
        TP_Capabilities_MultiFinger = 16,
        
        TP_Capabilities_OptionalMultiFinger = 32,
        
        TP_Capabilities_PS2GlassPass = 64,
        
        TP_Capabilities_PS2PassThrough = 128,
        
        TP_Capabilities_MultiFingerReport = 256,
        
        TP_Capabilities_ReportV = 512,
        
        TP_Capabilities_CoverGesture = 1024,
        
        TP_Capabilities_ImagingSensor = 2048,
        
        TP_Capabilities_RMIBackdoor = 4096,
        
        TP_Capabilities_No1To1FWFilter = 8192,
        
        TP_Capabilities_UniformClickPad = 16384,
        
        /// <summary>
        /// The values are not contiguous: 32768 is skipped before TP_Capabilities_Stylus, 262144
        /// and 524288 before TP_Capabilities_SecureKey1, and 134217728 before
        /// TP_Capabilities_HasIBMLicense.
        /// </summary>
        TP_Capabilities_Stylus = 65536,
        
        TP_Capabilities_PacketW = 131072,
        
        TP_Capabilities_SecureKey1 = 1048576,
        
        TP_Capabilities_PeakDetect = 2097152,
        
        TP_Capabilities_Illumination = 4194304,
        
        TP_Capabilities_ClearPad = 8388608,
        
        TP_Capabilities_4Buttons = 16777216,
        
        TP_Capabilities_WheelPad = 33554432,
        
        TP_Capabilities_BtnSensitivity = 67108864,
        
        TP_Capabilities_HasIBMLicense = 268435456,
        
        TP_Capabilities_HScroll = 536870912,
        
        /// <summary>
        /// 1073741824 is 2 to the power 30, the highest bit an int enum can hold as a positive
        /// value, since 2 to the power 31 overflows int.
        /// </summary>
        TP_Capabilities_VScroll = 1073741824,
    }
    
    /// <summary>
    /// SynAPIProperty
    /// </summary>
    public enum SynAPIProperty {
        
        /// <summary>
        /// The API long properties sit just above SP_First, 268435456; each ID below is SP_First
        /// plus a small offset, so a value between SP_First and SP_APILast lies in this range.
        /// </summary>
        SP_First = 268435456,
        
        SP_Version = 268435457,
        
        /// <summary>
        /// SP_SynComDllVersion is an alias of SP_Version, SP_First + 1, so both names fetch the
        /// same property and Enum.ToString on that value may return either.
        /// </summary>
        SP_SynComDllVersion = SP_Version,
        
        SP_DevicesPresent = 268435459,
        
        SP_DriverVersion = 268435460,
        
        SP_RequiredDriverVersion = 268435461,
        
        /// <summary>
        /// SP_MaxDevices is SP_First + 2 though declared after SP_First + 5, so the declared order
        /// does not follow the values.
        /// </summary>
        SP_MaxDevices = 268435458,
        
        SP_ForeignDevicesPresent = 268435462,
        
        /// <summary>
        /// SP_APILast is SP_First + 256, leaving room up to that bound while only offsets 1 to 6
        /// are named.
        /// </summary>
        SP_APILast = 268435712,
    }
    
    /// <summary>
    /// SynAPIStringProperty
    /// </summary>
    public enum SynAPIStringProperty {
        
        /// <summary>
        /// The string properties start at 268436736, SP_First + 1280, apart from the long
        /// properties, and GetStringProperty on the API control takes only this enum.
        /// </summary>
        SP_StringFirst = 268436736,
        
        SP_VersionString = 268436737,
        
        /// <summary>
        /// SP_APIStringFirst is an alias of SP_StringFirst, so both name the start of this range.
        /// </summary>
        SP_APIStringFirst = SP_StringFirst,
        
        /// <summary>
        /// 268436992 - 268436736 = 256, so the string range mirrors the 256 width of the long
        /// property range.
        /// </summary>
        SP_APIStringLast = 268436992,
    }
    
    /// <summary>
    /// ISynAPICtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C66C161-9F39-42E2-A0E8-B0787560F058")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ISynAPICtrl {
        
        /// <summary>
        /// With ComImport and no InterfaceType attribute the interface is dual, and the runtime
        /// maps its methods to COM slots in declaration order, so reordering, inserting or removing
        /// members here shifts every later call to a different native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Initialize();
        
        /// <summary>
        /// FindDevice takes a connection type and a device type by value and returns an int; the In
        /// attribute on a by-value int changes nothing in how it is marshaled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int FindDevice(global::SYNCTRLLib.SynConnectionType eConnectionType, global::SYNCTRLLib.SynDeviceType eDeviceType, [System.Runtime.InteropServices.InAttribute()] int lLast);
        
        /// <summary>
        /// GetLongProperty and SetLongProperty take SynAPIProperty keys, which go to COM as plain
        /// ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int GetLongProperty(global::SYNCTRLLib.SynAPIProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetLongProperty(global::SYNCTRLLib.SynAPIProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// The BSTR result is turned into a managed string by the marshaler, which frees the native
        /// string, so callers handle only the managed copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetStringProperty(global::SYNCTRLLib.SynAPIStringProperty eProperty);
        
        /// <summary>
        /// HardwareBroadcast takes a plain int; no enum in this file is bound to its parameter, so
        /// a caller passes the raw value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void HardwareBroadcast(int lAction);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Activate();
        
        /// <summary>
        /// PersistState and RestoreState both take an int of state flags; no enum in this file
        /// types them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void PersistState(int lStateFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void RestoreState(int lStateFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Deactivate();
    }
    
    /// <summary>
    /// SynAPICtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C66C161-9F39-42E2-A0E8-B0787560F058")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(global::SYNCTRLLib.SynAPICtrlClass))]
    public interface SynAPICtrl : ISynAPICtrl {
    }
    
    /// <summary>
    /// SynAPICtrl
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F418EBA0-6A10-4482-AC2B-2D10C807073A")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("SYNCTRLLib._ISynAPICtrlEvents\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class SynAPICtrlClass : SynAPICtrl, ISynAPICtrl {
        
        /// <summary>
        /// The extern bodies are supplied by the runtime, which forwards each call into the COM
        /// object created from the CLSID in this class's Guid attribute when the class or the
        /// SynAPICtrl interface is instantiated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Activate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Deactivate();
        
        /// <summary>
        /// The class lists its members by name, not in interface order; each one repeats the
        /// signature, marshaling attributes and DispId of its ISynAPICtrl counterpart, so a change
        /// to one must be copied to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int FindDevice(global::SYNCTRLLib.SynConnectionType eConnectionType, global::SYNCTRLLib.SynDeviceType eDeviceType, [System.Runtime.InteropServices.InAttribute()] int lLast);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int GetLongProperty(global::SYNCTRLLib.SynAPIProperty eProperty);
        
        /// <summary>
        /// The return must keep the same BStr marshaling as the interface method, or the class and
        /// interface disagree on how the string comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetStringProperty(global::SYNCTRLLib.SynAPIStringProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void HardwareBroadcast(int lAction);
        
        /// <summary>
        /// Initialize carries DispId 1, matching the first slot of ISynAPICtrl, even though it is
        /// listed later in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Initialize();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void PersistState(int lStateFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void RestoreState(int lStateFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SetLongProperty(global::SYNCTRLLib.SynAPIProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int newVal);
    }
    
    /// <summary>
    /// ISynDeviceCtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8317C718-98AB-484A-A12F-EDEB48C8B39F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ISynDeviceCtrl {
        
        /// <summary>
        /// The device interface uses the same rule: slot order is declaration order, so members
        /// must not be moved; Select takes the int handle of the device that later calls act on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Select(int lDeviceHandle);
        
        /// <summary>
        /// GetLongProperty, SetLongProperty, GetLongPropertyDefault and the addressable pair all
        /// take SynDeviceProperty keys, marshaled as ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GetLongProperty(global::SYNCTRLLib.SynDeviceProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetLongProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Unlike the API control's string getter, this one takes a plain int key, so an enum value
        /// needs a cast before it is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetStringProperty(int eProperty);
        
        /// <summary>
        /// ForceMotion takes x and y deltas and a button state as plain ints; ForceMotionWithWheel
        /// below adds a wheel delta as a fourth int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);
        
        /// <summary>
        /// Acquire takes its flags as a plain int rather than an enum, so any enum value passed
        /// here needs a cast; Unacquire takes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Acquire(int lFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Unacquire();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Activate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Deactivate();
        
        /// <summary>
        /// GetLongPropertyDefault has the same key and return types as GetLongProperty, so either
        /// can read any SynDeviceProperty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int GetLongPropertyDefault(global::SYNCTRLLib.SynDeviceProperty eProperty);
        
        /// <summary>
        /// Both arrays go to COM as SAFEARRAYs of unsigned bytes in both directions; because they
        /// are ref, the marshaler can hand back a different managed array, so a caller must read
        /// the array variable again after the call rather than keep an earlier reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void BulkTransaction(int ulWriteLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] write, int ulReadLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] read);
        
        /// <summary>
        /// DiagnosticTransaction has the same shape as BulkTransaction: a write length, a byte
        /// array in and out, a read length and a second byte array in and out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void DiagnosticTransaction(int ulWriteLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] write, int ulReadLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] read);
        
        /// <summary>
        /// The addressable get and set add an int address to the property key; both address and new
        /// value are plain ints passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int GetAddressableProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int lAddress);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SetAddressableProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int lAddress, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// ForceMotionWithWheel repeats ForceMotion's three ints and adds the wheel delta last, in
        /// the order the native slot expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);
    }
    
    /// <summary>
    /// SynDeviceCtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8317C718-98AB-484A-A12F-EDEB48C8B39F")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(global::SYNCTRLLib.SynDeviceCtrlClass))]
    public interface SynDeviceCtrl : ISynDeviceCtrl {
    }
    
    /// <summary>
    /// SynDeviceCtrl
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2060435E-AB52-49E1-A2EA-5D31645887CF")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("SYNCTRLLib._ISynDeviceCtrlEvents\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class SynDeviceCtrlClass : SynDeviceCtrl, ISynDeviceCtrl {
        
        /// <summary>
        /// As with the API control class, the runtime supplies these extern bodies and forwards
        /// them to the COM object created from this class's CLSID; the members are listed by name,
        /// and each keeps the DispId of its ISynDeviceCtrl counterpart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Acquire(int lFlags);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Activate();
        
        /// <summary>
        /// The SafeArray marshaling on both byte arrays must stay the same as on
        /// ISynDeviceCtrl.BulkTransaction, or calls through the class and the interface would
        /// marshal differently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void BulkTransaction(int ulWriteLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] write, int ulReadLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] read);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Deactivate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void DiagnosticTransaction(int ulWriteLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] write, int ulReadLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref byte[] read);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int GetAddressableProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int lAddress);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int GetLongProperty(global::SYNCTRLLib.SynDeviceProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int GetLongPropertyDefault(global::SYNCTRLLib.SynDeviceProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetStringProperty(int eProperty);
        
        /// <summary>
        /// Select keeps DispId 1 as in the interface, though it is listed near the end of this
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Select(int lDeviceHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void SetAddressableProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int lAddress, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void SetLongProperty(global::SYNCTRLLib.SynDeviceProperty eProperty, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void Unacquire();
    }
    
    /// <summary>
    /// ISynDisplayCtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("338CF912-683E-438E-9641-76AAD2D62E22")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ISynDisplayCtrl {
        
        /// <summary>
        /// The display interface follows the same slot-order rule; its property, flush and
        /// acquisition arguments are typed by their own enums, not the device control's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetLongProperty(global::SYNCTRLLib.SynDisplayProperty eProperty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetLongProperty(global::SYNCTRLLib.SynDisplayProperty eProperty, int newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Select(int lDeviceHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Flush(global::SYNCTRLLib.SynFlushMethod eMethod);
        
        /// <summary>
        /// Here Acquire takes an enum for the method, unlike the device control's Acquire, which
        /// takes a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Acquire(global::SYNCTRLLib.SynDisplayAquisitionMethod eMethod);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Unacquire();
        
        /// <summary>
        /// SendPicture marshals its argument as IDispatch, so the object passed must be exposable
        /// to COM through IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SendPicture([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// Activate and Deactivate carry DispIds 12 and 13, after SendPicture's 7; the native slots
        /// follow this declaration order, not the DispIds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void Activate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void Deactivate();
    }
    
    /// <summary>
    /// SynDisplayCtrl
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("338CF912-683E-438E-9641-76AAD2D62E22")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(global::SYNCTRLLib.SynDisplayCtrlClass))]
    public interface SynDisplayCtrl : ISynDisplayCtrl {
    }
}
