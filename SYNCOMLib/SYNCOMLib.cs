/*
 * Maps a COM library into .NET: one creatable packet class, the interface used to read and write
 * its properties, three event sink interfaces, and structures laid out to match native handle and
 * bitmap memory. Writing `new SynPacket()` creates a SynPacketClass, because CoClassAttribute
 * links the interface to that class. Every method is extern and runs in the COM runtime, so there
 * is no managed body to trace. SynPacket and ISynPacket carry the same GUID and so stand for one
 * COM interface. Field order, field types and Pack values must stay exactly as they are, or the
 * layouts stop matching native memory.
 */
namespace SYNCOMLib {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// SynPacketClass
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E0C6335D-27F8-424B-A5C2-561291A902A0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class SynPacketClass : SynPacket, ISynPacket {
        
        /// <summary>
        /// pFrom crosses as a COM interface pointer, so it must be a COM-backed SynPacket and not a
        /// managed class that only implements the interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SynPacket pFrom);
        
        /// <summary>
        /// The result comes back through pValue, which the caller must initialise before the call
        /// because it is passed by ref. A failing HRESULT from the native side is raised as an
        /// exception and not returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetProperty(int lSpecifier, ref int pValue);
        
        /// <summary>
        /// pBuffer is a ref to one byte, so the caller passes the first element of a byte array, as
        /// in `ref buf[0]`. ulBufLen is passed by ref and so travels both ways; set it to that
        /// array's length. For a 64-byte array the call is `GetStringProperty(id, ref buf[0], ref
        /// len)` with len = 64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetStringProperty(int lSpecifier, ref byte pBuffer, ref int ulBufLen);
        
        /// <summary>
        /// lValue is passed by value and nothing comes back, so a failure shows up only as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetProperty(int lSpecifier, int lValue);
    }
    
    /// <summary>
    /// _ISynAPIEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2566B5BA-ADDC-4cc6-BBFB-B777E5C860CC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface _ISynAPIEvents {
        
        /// <summary>
        /// Objects that want notices implement this interface. The single integer is all the data
        /// that arrives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSynAPINotify(int lReason);
    }
    
    /// <summary>
    /// _ISynDeviceEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AE255EED-248F-4998-8376-F063ECB9E220")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface _ISynDeviceEvents {
        
        /// <summary>
        /// Only a sequence number is delivered. The handler receives nothing else from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSynDevicePacket(int lSequenceNumber);
    }
    
    /// <summary>
    /// _ISynDisplayEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4b55d73c-87d6-4c49-9cf2-ae7654226d68")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface _ISynDisplayEvents {
        
        /// <summary>
        /// Calls on an IUnknown-based interface go through its method slot order, so this method's
        /// position and signature must not change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSynDisplayMessag(int lMessage);
    }
    
    /// <summary>
    /// _RemotableHandle
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    public struct _RemotableHandle {
        
        /// <summary>
        /// fContext comes before the union. With Pack=4 and two 4-byte members, the structure is 8
        /// bytes long.
        /// </summary>
        public int fContext;
        
        public __MIDL_IWinTypes_0009 u;
    }
    
    /// <summary>
    /// __MIDL_IWinTypes_0009
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Explicit, Pack=4)]
    public struct __MIDL_IWinTypes_0009 {
        
        /// <summary>
        /// hInproc and hRemote share offset 0, so writing one overwrites the other.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
        public int hInproc;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
        public int hRemote;
    }
    
    /// <summary>
    /// _userBITMAP
    /// </summary>
    [System.Runtime.InteropServices.ComConversionLossAttribute()]
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    public struct _userBITMAP {
        
        /// <summary>
        /// These fields keep the order of a native bitmap header. Pack=4 keeps the two ushort
        /// fields together in one 4-byte slot before cbSize.
        /// </summary>
        public int bmType;
        
        public int bmWidth;
        
        public int bmHeight;
        
        public int bmWidthBytes;
        
        public ushort bmPlanes;
        
        public ushort bmBitsPixel;
        
        public uint cbSize;
        
        /// <summary>
        /// pBuffer is a raw pointer, and ComConversionLossAttribute marks that its native type did
        /// not map fully. The struct does not describe what the pointer refers to.
        /// </summary>
        [System.Runtime.InteropServices.ComConversionLossAttribute()]
        public System.IntPtr pBuffer;
    }
    
    /// <summary>
    /// _userHBITMAP
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    public struct _userHBITMAP {
        
        /// <summary>
        /// Pack=8 here, unlike Pack=4 in _RemotableHandle, lets the union below align to the 8-byte
        /// IntPtr in a 64-bit process. The int is then followed by 4 padding bytes, for a total of
        /// 16.
        /// </summary>
        public int fContext;
        
        public __MIDL_IWinTypes_0007 u;
    }
    
    /// <summary>
    /// ISynPacket
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("90168AC7-89D9-4EE9-AE75-5D1B89C128E1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISynPacket {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Copy([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SynPacket pFrom);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetProperty(int lSpecifier, ref int pValue);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetStringProperty(int lSpecifier, ref byte pBuffer, ref int ulBufLen);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProperty(int lSpecifier, int lValue);
    }
    
    /// <summary>
    /// SynPacket
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("90168AC7-89D9-4EE9-AE75-5D1B89C128E1")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(SynPacketClass))]
    public interface SynPacket : ISynPacket {
    }
    
    /// <summary>
    /// __MIDL_IWinTypes_0007
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Explicit, Pack=8)]
    public struct __MIDL_IWinTypes_0007 {
        
        /// <summary>
        /// Both members sit at offset 0. In a 64-bit process, hRemote is 8 bytes and hInproc
        /// overlays its low 4 bytes on little-endian hardware. Writing hRemote = 0x100000002 reads
        /// back as hInproc = 2.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
        public int hInproc;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
        [System.Runtime.InteropServices.ComConversionLossAttribute()]
        public System.IntPtr hRemote;
    }
}
