/*
 * Enumerations for the DWM helpers. Members named as in Win32 keep the native numbers the DWM
 * calls expect, so they must not be renumbered.
 */
namespace Welberex.ElroLio.Library.DWMHelper {
    using System;

    public enum DWMNCRENDERINGPOLICY {
        DWMNCRP_USEWINDOWSTYLE = 0,
        DWMNCRP_DISABLED = 1,
        DWMNCRP_ENABLED = 2,
        /// <summary>
        /// A bound past the last policy, not a policy of its own.
        /// </summary>
        DWMNCRP_LAST = 3,
    }

    public enum DWMWINDOWATTRIBUTE {
        DWMWA_NCRENDERING_ENABLED = 1,
        DWMWA_NCRENDERING_POLICY = 2,
        DWMWA_TRANSITIONS_FORCEDISABLED = 3,
        DWMWA_ALLOW_NCPAINT = 4,
        DWMWA_CAPTION_BUTTON_BOUNDS = 5,
        DWMWA_NONCLIENT_RTL_LAYOUT = 6,
        DWMWA_FORCE_ICONIC_REPRESENTATION = 7,
        DWMWA_FLIP3D_POLICY = 8,
        DWMWA_EXTENDED_FRAME_BOUNDS = 9,
        DWMWA_LAST = 10,
    }

    public enum DwmEvent {
        CompositionChanged = 0,
        ColorizationChanged = 1,
        NonClientRenderingChanged = 2,
        MarginsChanged = 3,
        WindowMaximizedChange = 4,
    }

    /// <summary>
    /// Members combine as bits: UnsupportedFeatures | DesktopWindowManager is 3.
    /// </summary>
    [Flags]
    public enum DwmExceptionTypes {
        None = 0,
        UnsupportedFeatures = 1,
        DesktopWindowManager = 2,
    }

    public enum DwmFlip3DPolicy {
        Default = 0,
        ExcludeBelow = 1,
        ExcludeAbove = 2,
        Last = 3,
    }

    /// <summary>
    /// Same numbers as the first three DWMNCRENDERINGPOLICY members, so a cast converts between
    /// them.
    /// </summary>
    public enum DwmNonClientRenderingPolicy {
        UseWindowStyle = 0,
        Disabled = 1,
        Enabled = 2,
    }

    public enum WINDOWTHEMEATTRIBUTETYPE {
        WTA_NONCLIENT = 1,
    }
}
