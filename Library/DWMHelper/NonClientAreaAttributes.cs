/*
 * Reads and sets how the DWM renders one window's non-client frame: its rendering policy, whether
 * the app may paint there, and right-to-left layout. All values go through WindowAttributes.
 * Rendering state is read live from the window, while AllowPainting and RightToLeftLayout return
 * the last value set.
 */
using System;
using System.Windows.Media;
using System.Windows.Interop;
using Welberex.ElroLio.Library.DWMHelper.Internal;


namespace Welberex.ElroLio.Library.DWMHelper
{
    public class NonClientAreaAttributes
    {
        private bool m_fAllowNCPaint;
        private bool m_fRtlLayout;
        private IntPtr m_hwnd;

        /// <summary>
        /// A zero handle is rejected here, so the attribute calls always get a real window handle.
        /// </summary>
        internal NonClientAreaAttributes(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
            {
                throw new ArgumentNullException("hwnd");
            }
            this.m_hwnd = hwnd;
        }

        internal NonClientAreaAttributes(Visual visual)
        {
            // Uses the same visual-to-handle lookup as GlassAttributes, with the same exceptions
            // for a missing or disposed source.
            this.m_hwnd = GlassAttributes.GetWpfHwnd(visual);
        }

        public bool AllowPainting
        {
            get
            {
                return this.m_fAllowNCPaint;
            }
            set
            {
                // The cached flag below is updated even when the DWM is not available and SetValue
                // does nothing.
                WindowAttributes.SetValue(this.m_hwnd, WindowAttribute.AllowNonClientPainting, value ? NativeMethods.TRUE : NativeMethods.FALSE);
                this.m_fAllowNCPaint = value;
            }
        }

        public IntPtr Handle
        {
            get
            {
                return this.m_hwnd;
            }
        }

        public bool RenderingEnabled
        {
            get
            {
                // Any non-zero attribute value counts as enabled. When the DWM is not available,
                // GetValue returns zero, so this reads false.
                return WindowAttributes.GetValue(this.m_hwnd, WindowAttribute.NonClientRenderingEnabled) != IntPtr.Zero;
            }
            set
            {
                // Maps to a policy rather than a flag: true means UseWindowStyle and false means
                // Disabled.
                if (value)
                {
                    this.RenderingPolicy = DwmNonClientRenderingPolicy.UseWindowStyle;
                }
                else
                {
                    this.RenderingPolicy = DwmNonClientRenderingPolicy.Disabled;
                }
            }
        }

        public DwmNonClientRenderingPolicy RenderingPolicy
        {
            get
            {
                // Reads the policy as an integer and casts it to the enum.
                return (DwmNonClientRenderingPolicy)((int)WindowAttributes.GetValue(this.m_hwnd, WindowAttribute.NonClientRenderingPolicy));
            }
            set
            {
                // Enabled is rejected, so turning rendering on must go through UseWindowStyle, as
                // RenderingEnabled does.
                if (value == DwmNonClientRenderingPolicy.Enabled)
                {
                    throw new ArgumentException("\"Enabled\" is not valid for this operation. Use \"UseWindowStyle\" instead.");
                }
                WindowAttributes.SetValue(this.m_hwnd, WindowAttribute.NonClientRenderingPolicy, new IntPtr((int)value));
            }
        }

        public bool RightToLeftLayout
        {
            get
            {
                return this.m_fRtlLayout;
            }
            set
            {
                // Sends TRUE or FALSE as the attribute value, then caches it for the getter, which
                // never reads the window.
                WindowAttributes.SetValue(this.m_hwnd, WindowAttribute.NonClientRtlLayout, value ? NativeMethods.TRUE : NativeMethods.FALSE);
                this.m_fRtlLayout = value;
            }
        }
    }
}
