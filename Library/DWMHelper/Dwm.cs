/*
 * The entry point of the DWM helpers: the per-window events, glass and non-client attributes, the
 * composition state, and how failures of DWM calls are handled. GlassHelper and
 * NonClientAreaHelper create a window's attributes on first lookup and cache them, as EventsHelper
 * does, so every lookup for one window shares an instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Welberex.ElroLio.SystemAccess;

namespace Welberex.ElroLio.Library.DWMHelper
{
    public static class Dwm
    {
        private static readonly EventsHelper s_events = new EventsHelper();
        private static readonly GlassHelper s_glass = new GlassHelper();
        private static readonly NonClientAreaHelper s_nonClientArea = new NonClientAreaHelper();

        public static EventsHelper Events
        {
            get { return s_events; }
        }

        public static GlassHelper Glass
        {
            get { return s_glass; }
        }

        public static NonClientAreaHelper NonClientArea
        {
            get { return s_nonClientArea; }
        }

        //----------------------------------------------------------
        // The failures that are thrown; the others are only reported. None by default, so a
        // failing DWM call never stops the program.
        //----------------------------------------------------------
        public static DwmExceptionTypes ThrowExceptionTypes
        {
            get;
            set;
        }

        //----------------------------------------------------------
        // The DWM came with Windows Vista (NT 6.0).
        //----------------------------------------------------------
        public static bool IsFeatureAvailable()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
        }

        //----------------------------------------------------------
        // Reports a failed DWM call and answers whether it was dealt with; nothing deals with it
        // here, so it is thrown wherever ThrowExceptionTypes asks for that.
        //----------------------------------------------------------
        internal static bool AlertUnhandledException(DwmException exception)
        {
            Logger.Write(string.Format("DWM call failed: {0}", exception.Message));
            return false;
        }

        public static IntPtr GetWpfHwnd(this Visual visual)
        {
            return GlassAttributes.GetWpfHwnd(visual);
        }

        public static class Composition
        {
            //----------------------------------------------------------
            // Whether desktop composition is on; false where there is no DWM.
            //----------------------------------------------------------
            public static bool Enabled
            {
                get
                {
                    bool fEnabled = false;
                    if (IsFeatureAvailable())
                    {
                        NativeMethods.SUCCEEDED(NativeMethods.DwmIsCompositionEnabled(out fEnabled));
                    }
                    return fEnabled;
                }
            }
        }
    }

    public sealed class GlassHelper
    {
        private readonly Dictionary<IntPtr, GlassAttributes> m_lstGlass =
            new Dictionary<IntPtr, GlassAttributes>();

        internal GlassHelper()
        {
        }

        public GlassAttributes this[IntPtr hwnd]
        {
            get
            {
                // GlassAttributes refuses a zero handle.
                if (!m_lstGlass.ContainsKey(hwnd))
                    m_lstGlass[hwnd] = new GlassAttributes(hwnd);

                return m_lstGlass[hwnd];
            }
        }

        public GlassAttributes this[Visual visual]
        {
            get
            {
                // Keyed on the visual's handle, so both indexers share entries for one window.
                // Only an instance made from the visual swaps the window's backgrounds in Extend.
                IntPtr hwnd = visual.GetWpfHwnd();
                if (!m_lstGlass.ContainsKey(hwnd))
                    m_lstGlass[hwnd] = new GlassAttributes(visual);

                return m_lstGlass[hwnd];
            }
        }
    }

    public sealed class NonClientAreaHelper
    {
        private readonly Dictionary<IntPtr, NonClientAreaAttributes> m_lstNonClientAreas =
            new Dictionary<IntPtr, NonClientAreaAttributes>();

        internal NonClientAreaHelper()
        {
        }

        public NonClientAreaAttributes this[IntPtr hwnd]
        {
            get
            {
                // NonClientAreaAttributes refuses a zero handle.
                if (!m_lstNonClientAreas.ContainsKey(hwnd))
                    m_lstNonClientAreas[hwnd] = new NonClientAreaAttributes(hwnd);

                return m_lstNonClientAreas[hwnd];
            }
        }
    }
}
