/*
 * Extends a window's glass frame into its client area by given margins, and puts it back, keeping
 * state for that window between calls. For a window made from a WPF visual, the first Extend with
 * margins while glass is enabled saves two backgrounds and makes both transparent: the composition
 * target's colour and the root control's brush. Restore writes those saved backgrounds back. Each
 * extend is sent to DwmExtendFrameIntoClientArea and checked through NativeMethods.SUCCEEDED, then
 * the window is redrawn and its margin listeners in Dwm.Events are alerted. The Enabled and
 * transition settings go through the non-client attributes and WindowAttributes for the same
 * handle.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Controls;
using Welberex.ElroLio.Library.DWMHelper.Internal;


namespace Welberex.ElroLio.Library.DWMHelper
{
    public class GlassAttributes
    {
        /// <summary>
        /// Root control background saved by the first Extend, handed back by Restore and then
        /// cleared to null.
        /// </summary>
        private System.Windows.Media.Brush m_brBackground;
        /// <summary>
        /// Composition target colour saved by the first Extend and written back by Restore.
        /// </summary>
        private System.Windows.Media.Color m_crCompTargetBackground;
        private bool m_fDrag;
        /// <summary>
        /// True while both saved backgrounds are held, so later Extend calls don't overwrite them
        /// with the transparent values already applied.
        /// </summary>
        private bool m_fParametersSaved;
        /// <summary>
        /// Last value given to TransitionsEnabled; it starts true and is never read back from the
        /// window.
        /// </summary>
        private bool m_fTransitionsEnabled = true;
        private IntPtr m_hwnd;
        private DwmMargins m_Margins = DwmMargins.None;
        /// <summary>
        /// Null when built from a bare handle, and then Extend never touches either background.
        /// </summary>
        private System.Windows.Media.Visual m_wnd;

        /// <summary>
        /// A zero handle is rejected at once, so every later native call gets a real window handle.
        /// </summary>
        internal GlassAttributes(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
            {
                throw new ArgumentNullException("hwnd");
            }
            this.m_hwnd = hwnd;
        }

        internal GlassAttributes(Visual visual)
        {
            this.m_wnd = visual;
            // Throws when the visual has no live HwndSource, so an instance never holds a zero
            // handle.
            this.m_hwnd = GetWpfHwnd(visual);
        }

        public void Extend(DwmMargins margins)
        {
            // Stored before the feature check, so Margins reports the requested value even when
            // the DWM is not available.
            this.m_Margins = margins;
            if (Dwm.IsFeatureAvailable())
            {
                // Margins of None, as Restore sends, leave the backgrounds as they are.
                if ((this.m_wnd != null) && this.Enabled && !margins.Equals(DwmMargins.None))
                {
                    HwndSource hwndSource = HwndSource.FromHwnd(this.m_hwnd);
                    // The swap happens only on the first call: a second Extend with new margins
                    // keeps the original colours saved.
                    if (!this.m_fParametersSaved)
                    {
                        this.m_crCompTargetBackground = hwndSource.CompositionTarget.BackgroundColor;
                        hwndSource.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;
                    }
                    Control rootVisual = hwndSource.RootVisual as Control;
                    if ((rootVisual != null) && !this.m_fParametersSaved)
                    {
                        this.m_brBackground = rootVisual.Background;
                        rootVisual.Background = System.Windows.Media.Brushes.Transparent;
                    }
                    this.m_fParametersSaved = true;
                }
                // Sent whether or not the window is WPF. A failing HRESULT throws or is only
                // reported, as Dwm.ThrowExceptionTypes decides.
                NativeMethods.SUCCEEDED(NativeMethods.DwmExtendFrameIntoClientArea(this.m_hwnd, ref this.m_Margins));
                // Repaints at once so the new glass area shows without waiting for the next paint.
                this.SendWMPAINT();
                // Runs after the native call, so listeners see the margins already applied.
                Dwm.Events[this.m_hwnd].AlertMarginsChanged();
            }
        }

        internal static IntPtr GetWpfHwnd(Visual visual)
        {
            if (visual == null)
            {
                throw new ArgumentNullException("visual");
            }
            HwndSource source = PresentationSource.FromVisual(visual) as HwndSource;
            // A visual that is not yet shown in a window has no HwndSource, and this check rejects
            // it.
            if ((source == null) || (source.Handle == IntPtr.Zero))
            {
                throw new ArgumentNullException("visual");
            }
            if (source.IsDisposed)
            {
                throw new ObjectDisposedException("visual");
            }
            return source.Handle;
        }

        public void Restore()
        {
            if (Dwm.IsFeatureAvailable())
            {
                // Nothing is written back unless an earlier Extend saved it.
                if (this.m_fParametersSaved)
                {
                    HwndSource hwndSource = HwndSource.FromHwnd(this.m_hwnd);
                    hwndSource.CompositionTarget.BackgroundColor = this.m_crCompTargetBackground;
                    Control rootVisual = hwndSource.RootVisual as Control;
                    if (rootVisual != null)
                    {
                        rootVisual.Background = this.m_brBackground;
                    }
                    this.m_brBackground = null;
                    this.m_fParametersSaved = false;
                    // With glass now off, listeners are alerted and the method stops here, leaving
                    // m_Margins as it was.
                    if (!this.Enabled)
                    {
                        Dwm.Events[this.m_hwnd].AlertMarginsChanged();
                        return;
                    }
                }
                // When glass is on, Extend resets the margins to None, which also redraws the
                // window and alerts listeners. When it is off, only the stored value is cleared.
                if (this.Enabled)
                {
                    this.Extend(DwmMargins.None);
                }
                else
                {
                    this.m_Margins = DwmMargins.None;
                }
            }
        }

        private void SendWMPAINT()
        {
            NativeMethods.RedrawWindow(this.m_hwnd, IntPtr.Zero, IntPtr.Zero, 0x85);
        }

        public bool DragExtendedArea
        {
            get
            {
                return this.m_fDrag;
            }
            set
            {
                this.m_fDrag = value;
            }
        }

        public bool Enabled
        {
            get
            {
                // True only when desktop composition is on and non-client rendering is enabled for
                // this handle. A false from either one turns off the background swap in Extend.
                return (Dwm.Composition.Enabled && Dwm.NonClientArea[this.m_hwnd].RenderingEnabled);
            }
            set
            {
                // Sets the non-client rendering policy: true uses the window style, false disables
                // it.
                Dwm.NonClientArea[this.m_hwnd].RenderingEnabled = value;
            }
        }

        public IntPtr Handle
        {
            get
            {
                return this.m_hwnd;
            }
        }

        public DwmMargins Margins
        {
            get
            {
                return this.m_Margins;
            }
            set
            {
                // Same path as Extend, so setting Margins applies them at once.
                this.Extend(value);
            }
        }

        public bool TransitionsEnabled
        {
            get
            {
                return this.m_fTransitionsEnabled;
            }
            set
            {
                // The window attribute forces transitions off, so its value is the inverse: true
                // sends FALSE and false sends TRUE.
                WindowAttributes.SetValue(this.m_hwnd, WindowAttribute.TransitionsForceDisabled, value ? NativeMethods.FALSE : NativeMethods.TRUE);
                this.m_fTransitionsEnabled = value;
            }
        }
    }
}
