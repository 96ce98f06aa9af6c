/*
 * Reads and writes one DWM window attribute as a 4-byte value held in an IntPtr. Both methods do
 * nothing useful when the DWM is not available. Failed calls go through NativeMethods.SUCCEEDED.
 */
using System;
using Welberex.ElroLio.Library.DWMHelper.Internal;


namespace Welberex.ElroLio.Library.DWMHelper
{
    internal class WindowAttributes
    {
        public static IntPtr GetValue(IntPtr hwnd, WindowAttribute wa)
        {
            if (!Dwm.IsFeatureAvailable())
            {
                // Zero stands for "off" or the first enum value when the DWM is not available.
                return IntPtr.Zero;
            }
            // Starts at zero so the result is zero if the call writes nothing.
            IntPtr pvAttribute = IntPtr.Zero;
            NativeMethods.SUCCEEDED(NativeMethods.DwmGetWindowAttribute(hwnd, wa, out pvAttribute, 4));
            return pvAttribute;
        }

        public static void SetValue(IntPtr hwnd, WindowAttribute wa, IntPtr value)
        {
            // Silently skipped when the DWM is not available.
            if (Dwm.IsFeatureAvailable())
            {
                NativeMethods.SUCCEEDED(NativeMethods.DwmSetWindowAttribute(hwnd, wa, ref value, 4));
            }
        }
    }
}
