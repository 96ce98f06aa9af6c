/*
 * Frame presentation settings in the field order of the Win32 DWM_PRESENT_PARAMETERS structure,
 * whose cbSize field carries the structure's size.
 */
namespace Welberex.ElroLio.Library.DWMHelper.Internal {
    using System.Runtime.InteropServices;
    
    
    internal struct PresentParameters {
        public int cbSize;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fQueue;
        /// <summary>
        /// A 64-bit field, as the native refresh count is.
        /// </summary>
        public long cRefreshStart;
        public int cBuffer;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fUseSourceRate;
        public Ratio rateSource;
        public int cRefreshesPerFrame;
        [MarshalAs(UnmanagedType.I4)]
        public SourceFrameSamplingType eSampling;
    }

    internal enum SourceFrameSamplingType {
        Point = 0,
        Coverage = 1,
        Last = 2,
    }
}
