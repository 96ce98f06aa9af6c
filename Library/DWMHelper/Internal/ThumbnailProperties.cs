/*
 * Thumbnail settings in the layout of the Win32 DWM_THUMBNAIL_PROPERTIES; the rectangles use
 * DwmRect so their edges marshal as RECT.
 */
namespace Welberex.ElroLio.Library.DWMHelper.Internal {
    using System;
    using System.Runtime.InteropServices;
    using Welberex.ElroLio.Library.DWMHelper;
    
    
    internal struct ThumbnailProperties {
        [MarshalAs(UnmanagedType.U4)]
        public ThumbnailPropertiesFlags dwFlags;
        public DwmRect rcDestination;
        public DwmRect rcSource;
        /// <summary>
        /// Opacity from 0, transparent, to 255, opaque.
        /// </summary>
        public byte opacity;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fVisible;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fSourceClientAreaOnly;
    }

    /// <summary>
    /// dwFlags names the fields to apply: Opacity | Visible is 12.
    /// </summary>
    [Flags]
    internal enum ThumbnailPropertiesFlags {
        DestinationRectangle = 1,
        SourceRectangle = 2,
        Opacity = 4,
        Visible = 8,
        SourceClientAreaOnly = 16,
    }
}
