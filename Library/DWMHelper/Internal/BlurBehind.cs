/*
 * Blur-behind settings laid out as the Win32 DWM_BLURBEHIND structure; the Bool marshalling gives
 * each flag four bytes.
 */
namespace Welberex.ElroLio.Library.DWMHelper.Internal {
    using System;
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    internal struct BlurBehind {
        [MarshalAs(UnmanagedType.U4)]
        public BlurBehindFlags dwFlags;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fEnable;
        public IntPtr hRgnBlur;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fTransitionOnMaximized;
    }

    /// <summary>
    /// dwFlags says which fields are set: Enable | BlurRegion is 3.
    /// </summary>
    [Flags]
    internal enum BlurBehindFlags {
        Enable = 1,
        BlurRegion = 2,
        TransitionOnMaximized = 4,
    }
}
