/*
 * Declares a value type whose fields, in declaration order, mirror a native timing record so it
 * can be marshaled to and from unmanaged memory; it holds data only, with no methods and no shared
 * state.
 */
using System.Runtime.InteropServices;

namespace Welberex.ElroLio.Library.DWMHelper.Internal
{
    /// <summary>
    /// Pack = 1 removes alignment padding, so cbSize takes bytes 0 to 3 and rateRefresh starts at
    /// byte 4; reordering, removing or retyping any field shifts every later offset and breaks the
    /// match with the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TimingInfo
    {
        public uint cbSize;
        public Ratio rateRefresh;
        public long qpcRefreshPeriod;
        public Ratio rateCompose;
        public long qpcVBlank;
        public long cRefresh;
        public int cDXRefresh;
        public long qpcCompose;
        public long cFrame;
        public int cDXPresent;
        public long cRefreshFrame;
        public long cFrameSubmitted;
        public int cDXPresentSubmitted;
        public long cFrameConfirmed;
        public int cDXPresentConfirmed;
        public long cRefreshConfirmed;
        public int cDXRefreshConfirmed;
        public long cFramesLate;
        public int cFramesOutstanding;
        public long cFrameDisplayed;
        public long qpcFrameDisplayed;
        public long cRefreshFrameDisplayed;
        public long cFrameComplete;
        public long qpcFrameComplete;
        public long cFramePending;
        public long qpcFramePending;
        public long cFramesDisplayed;
        public long cFramesComplete;
        public long cFramesPending;
        public long cFramesAvailable;
        public long cFramesDropped;
        public long cFramesMissed;
        public long cRefreshNextDisplayed;
        public long cRefreshNextPresented;
        public long cRefreshesDisplayed;
        public long cRefreshesPresented;
        public long cRefreshStarted;
        public long cPixelsReceived;
        public long cPixelsDrawn;
        public long cBuffersEmpty;
    }
}
