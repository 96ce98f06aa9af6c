/*
 * Declares the COM contracts of the touchpad library's control objects: three dispatch event
 * interfaces, through which the library calls back with a notification reason, a packet signal or
 * a display message, and a creatable display control class. Every member is bound by its DispId,
 * so the numbers must match the library's, while member names and order are free.
 */
#pragma warning disable 1591

namespace SYNCTRLLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("093E1E71-478B-43A0-8A02-3E3074B081E0")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _ISynAPICtrlEvents
    {
        
        /// <summary>
        /// PreserveSig keeps the declared signature without HRESULT-to-exception translation;
        /// OnMessage below is declared without it.
        /// </summary>
        [DispIdAttribute(1)]
        [PreserveSigAttribute()]
        void OnNotify(SynNotificationReason eReason);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("67FE52E0-3DD2-4BBF-9DA2-D795317F6531")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _ISynDeviceCtrlEvents
    {
        
        [DispIdAttribute(1)]
        [PreserveSigAttribute()]
        void OnPacket();
    }

    /// <summary>
    /// FCanCreate lets managed code create the native object with new, which the runtime turns into
    /// COM activation by this GUID. The null-terminated ComSourceInterfaces string names
    /// _ISynDisplayCtrlEvents as the event source delivering OnMessage.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("206D8F65-689B-40D0-8F07-8D974CD8884B")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("SYNCTRLLib._ISynDisplayCtrlEvents\0")]
    public class SynDisplayCtrlClass : SynDisplayCtrl, ISynDisplayCtrl
    {
        
        /// <summary>
        /// Each method is an extern InternalCall stub with no managed body that the runtime
        /// forwards to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void Acquire(SynDisplayAquisitionMethod eMethod);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void Activate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void Deactivate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void Flush(SynFlushMethod eMethod);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern int GetLongProperty(SynDisplayProperty eProperty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void Select(int lDeviceHandle);
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so the object passed must be visible
        /// to COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void SendPicture([MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void SetLongProperty(SynDisplayProperty eProperty, int newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void Unacquire();
    }
    
    [ComImportAttribute()]
    [GuidAttribute("763FF858-421F-4E12-B5A5-C63B9285AF57")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _ISynDisplayCtrlEvents
    {
        
        [DispIdAttribute(1)]
        void OnMessage(SynDisplayMessage eMessage);
    }
}

#pragma warning restore 1591
