/*
 * Declares the native DwmApi, User32 and Gdi32 entry points the DWM helpers call, with the
 * message, hit-test and key flag constants used with them. Every DWM function here returns an int
 * HRESULT, which callers pass to SUCCEEDED. SUCCEEDED turns a failure into a DwmException and,
 * using Dwm.ThrowExceptionTypes and Dwm.AlertUnhandledException, throws it or only reports it.
 */
using System;
using System.Runtime.InteropServices;
using Welberex.ElroLio.Library.DWMHelper.Internal;


namespace Welberex.ElroLio.Library.DWMHelper
{
    /// <summary>
    /// Static holder for P/Invoke declarations and constants; the private constructor stops it from
    /// being created.
    /// </summary>
    internal class NativeMethods
    {
        public const string DwmApi = "DwmApi";
        /// <summary>
        /// FALSE and TRUE are pointer-sized so they can be passed by reference as window attribute
        /// values. WindowAttributes sends only their low 4 bytes.
        /// </summary>
        public static readonly IntPtr FALSE = new IntPtr(0);


        public const int FS_ACTIVE = 1;


        public const int FS_INACTIVE = 2;
        public const string Gdi32 = "Gdi32";


        /// <summary>
        /// The hit-test results are IntPtr values, the same type a window procedure returns for
        /// WM_NCHITTEST.
        /// </summary>
        public static readonly IntPtr HTCAPTION = new IntPtr(2);     // HiT on CAPTION


        public static readonly IntPtr HTCLIENT = new IntPtr(1);     // HiT on CLIENT
        /// <summary>
        /// This hit-test result is negative, so it needs a signed IntPtr rather than an unsigned
        /// constant.
        /// </summary>
        public static readonly IntPtr HTTRANSPARENT = new IntPtr(-1);
        public const int KEYEVENTF_EXTENDEDKEY = 1;
        public const int KEYEVENTF_KEYUP = 2;
        public const int S_OK = 0;
        public static readonly IntPtr TRUE = new IntPtr(1);
        public const string User32 = "User32";
        public const string UxTheme = "UxTheme";
        /// <summary>
        /// Virtual-key codes of Alt, Control and Tab, for keybd_event.
        /// </summary>
        public const byte VK_CONTROL = 0x11;
        public const byte VK_MENU = 0x12;
        public const byte VK_TAB = 0x09;
        /// <summary>
        /// Notifications the DWM sends when colourization, composition, non-client rendering or
        /// maximized state changes.
        /// </summary>
        public const int WM_DWMCOLORIZATIONCOLORCHANGED = 0x320;


        /* DWM specific broadcast messages */
        public const int WM_DWMCOMPOSITIONCHANGED = 0x31e;


        public const int WM_DWMNCRENDERINGCHANGED = 0x31f;


        public const int WM_DWMWINDOWMAXIMIZEDCHANGE = 0x321;
        /// <summary>
        /// The non-client hit-test query; its result is one of the HT values above.
        /// </summary>
        public const int WM_NCHITTEST = 0x84;


        /* Windows messages */
        public const int WM_THEMECHANGED = 0x31a;


        public const int WP_FRAMEBOTTOM = 9;

        private NativeMethods()
        {
        }

        /// <summary>
        /// Returns a region handle for the rectangle that the caller owns and must free.
        /// </summary>
        [DllImport("Gdi32", EntryPoint = "CreateRectRgn")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// plResult holds the value the window procedure should return when the DWM says it handled
        /// the message.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "DwmDefWindowProc")]
        public static extern int DwmDefWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, out IntPtr plResult);

        [DllImport("DwmApi", EntryPoint = "DwmEnableBlurBehindWindow")]
        public static extern int DwmEnableBlurBehindWindow(IntPtr hwnd, ref BlurBehind pBlurBehind);

        /// <summary>
        /// MarshalAs Bool carries each flag as a 4-byte Win32 BOOL rather than a single byte.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "DwmEnableComposition")]
        public static extern int DwmEnableComposition([MarshalAs(UnmanagedType.Bool)] bool fEnable);

        [DllImport("DwmApi", EntryPoint = "DwmEnableMMCSS")]
        public static extern int DwmEnableMMCSS([MarshalAs(UnmanagedType.Bool)] bool fEnableMMCSS);

        [DllImport("DwmApi", EntryPoint = "DwmExtendFrameIntoClientArea")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref DwmMargins pMargins);

        [DllImport("DwmApi", EntryPoint = "DwmGetColorizationColor")]
        public static extern int DwmGetColorizationColor(out uint pcrColorization, [MarshalAs(UnmanagedType.Bool)] out bool pfOpaqueBlend);

        [DllImport("DwmApi", EntryPoint = "DwmGetCompositionTimingInfo")]
        public static extern int DwmGetCompositionTimingInfo(IntPtr hwnd, out TimingInfo pTimingInfo);

        /// <summary>
        /// With this overload the DWM writes the attribute straight into an IntPtr.
        /// WindowAttributes calls it with a size of 4.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "DwmGetWindowAttribute")]
        public static extern int DwmGetWindowAttribute(IntPtr hwnd, [MarshalAs(UnmanagedType.I4)] WindowAttribute dwAttribute, out IntPtr pvAttribute, int cbAttribute);

        /// <summary>
        /// With this overload the caller passes its own buffer and its byte size, for attributes
        /// that don't fit in one pointer.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "DwmGetWindowAttribute")]
        public static extern int DwmGetWindowAttribute(IntPtr hwnd, [MarshalAs(UnmanagedType.I4)] WindowAttribute dwAttribute, IntPtr pvAttribute, int cbAttribute);

        [DllImport("DwmApi", EntryPoint = "DwmIsCompositionEnabled")]
        public static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool pfEnabled);

        [DllImport("DwmApi", EntryPoint = "DwmModifyPreviousDxFrameDuration")]
        public static extern int DwmModifyPreviousDxFrameDuration(IntPtr hwnd, int cRefreshes, [MarshalAs(UnmanagedType.Bool)] bool fRelative);

        /// <summary>
        /// These four are bound by export ordinal, not by name, so each number must match the
        /// export in the loaded DwmApi.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "#106")]
        public static extern int DwmpIsCompositionCapable([MarshalAs(UnmanagedType.Bool)] ref bool fCapable1, [MarshalAs(UnmanagedType.Bool)] ref bool fCapable2);

        [DllImport("DwmApi", EntryPoint = "#103")]
        public static extern int DwmpRestartComposition();

        [DllImport("DwmApi", EntryPoint = "#104")]
        public static extern int DwmpSetColorizationColor(uint pcrColorization, [MarshalAs(UnmanagedType.Bool)] bool fOpaqueBlend, [MarshalAs(UnmanagedType.Bool)] bool fUnknown);

        [DllImport("DwmApi", EntryPoint = "#105")]
        public static extern int DwmpStartOrStopFlip3D([MarshalAs(UnmanagedType.Bool)] bool fStart);

        [DllImport("DwmApi", EntryPoint = "DwmQueryThumbnailSourceSize")]
        public static extern int DwmQueryThumbnailSourceSize(IntPtr hThumbnail, out DwmSize pSize);

        [DllImport("DwmApi", EntryPoint = "DwmRegisterThumbnail")]
        public static extern int DwmRegisterThumbnail(IntPtr hwndDestination, IntPtr hwndSource, out IntPtr phThumbnailId);

        [DllImport("DwmApi", EntryPoint = "DwmSetDxFrameDuration")]
        public static extern int DwmSetDxFrameDuration(IntPtr hwnd, int cRefreshes);

        [DllImport("DwmApi", EntryPoint = "DwmSetPresentParameters")]
        public static extern int DwmSetPresentParameters(IntPtr hwnd, ref PresentParameters pPresentParams);

        /// <summary>
        /// The value goes by reference, so the DWM reads cbAttribute bytes from the IntPtr's
        /// storage.
        /// </summary>
        [DllImport("DwmApi", EntryPoint = "DwmSetWindowAttribute")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, [MarshalAs(UnmanagedType.I4)] WindowAttribute dwAttribute, ref IntPtr pvAttribute, int cbAttribute);

        [DllImport("DwmApi", EntryPoint = "DwmUnregisterThumbnail")]
        public static extern int DwmUnregisterThumbnail(IntPtr hThumbnailId);

        [DllImport("DwmApi", EntryPoint = "DwmUpdateThumbnailProperties")]
        public static extern int DwmUpdateThumbnailProperties(IntPtr hThumbnailId, ref ThumbnailProperties ptnProperties);

        /// <summary>
        /// Results are written into a DwmRect; a zero return means the call failed.
        /// </summary>
        [DllImport("User32", EntryPoint = "GetClientRect")]
        public static extern int GetClientRect(IntPtr hWnd, out DwmRect lpRect);

        /// <summary>
        /// Gdi32 reports the needed buffer size when lpRgnData is zero, so callers can size the
        /// buffer first.
        /// </summary>
        [DllImport("Gdi32", EntryPoint = "GetRegionData")]
        public static extern int GetRegionData(IntPtr hRgn, int dwCount, IntPtr lpRgnData);

        [DllImport("User32", EntryPoint = "GetWindowRect")]
        public static extern int GetWindowRect(IntPtr hWnd, out DwmRect lpRect);

        [DllImport("User32", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, IntPtr dwExtraInfo);

        /// <summary>
        /// Converts cPoints points, passed by reference in place, from one window's coordinates to
        /// another's.
        /// </summary>
        [DllImport("User32", EntryPoint = "MapWindowPoints")]
        public static extern int MapWindowPoints(IntPtr hwndFrom, IntPtr hwndTo, ref POINT lpPoints, int cPoints);

        /// <summary>
        /// The update rectangle and region are IntPtr, so callers can pass zero for either.
        /// </summary>
        [DllImport("User32", EntryPoint = "RedrawWindow")]
        public static extern int RedrawWindow(IntPtr hwnd, IntPtr rcUpdate, IntPtr hrgnUpdate, int flags);

        /// <summary>
        /// Only negative HRESULTs count as failures; zero and positive codes return without any
        /// effect.
        /// </summary>
        public static void SUCCEEDED(int hRes)
        {
            // Wraps the framework exception for the code. It is built before the sign check, so
            // this also runs on success.
            DwmException exception = new DwmException(Marshal.GetExceptionForHR(hRes));
            if (hRes < 0)
            {
                // When the DesktopWindowManager flag is set, the exception is thrown unless
                // AlertUnhandledException returns true.
                if ((Dwm.ThrowExceptionTypes & DwmExceptionTypes.DesktopWindowManager) != 0)
                {
                    if (!Dwm.AlertUnhandledException(exception))
                    {
                        throw exception;
                    }
                }
                else
                {
                    // Without that flag the failure is only reported, and the calling native
                    // wrapper carries on.
                    Dwm.AlertUnhandledException(exception);
                }
            }
        }

        /// <summary>
        /// Two 4-byte ints in declaration order, matching the Win32 POINT passed by reference to
        /// MapWindowPoints.
        /// </summary>
        public struct POINT
        {
            public int x;
            public int y;
        }
    }
}
