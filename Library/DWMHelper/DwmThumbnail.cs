/*
 * Shows a live DWM thumbnail of one window inside another as a WPF element that sizes itself from
 * the thumbnail and keeps the native destination rectangle matched to its own layout position.
 * Constructors record the source handle and hook LayoutUpdated. Those given a target call
 * Register, which creates the native thumbnail, subscribes to the target's CompositionChanged
 * event and sets a default target rectangle. Each DWM property setter sends only its own flag
 * through DwmUpdateThumbnailProperties, and updates its cached field only while the feature is
 * available and a thumbnail handle exists, so values set before registration are dropped.
 * Unregister, reached from Dispose and the finalizer, releases the thumbnail and the subscription.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using Welberex.ElroLio.Library.DWMHelper.Internal;

namespace Welberex.ElroLio.Library.DWMHelper
{
    /// <summary>
    /// Specific Thumbnail class.
    /// </summary>
    /// 
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class DwmThumbnail : FrameworkElement, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Defines whether the thumbnail is in client only area.
        /// </summary>
        private bool m_fClientAreaOnly;

        /// <summary>
        /// Defines whether the instance has been disposed.
        /// </summary>
        private bool m_fDisposed;

        /// <summary>
        /// The opacity of the thumbnail.
        /// </summary>
        private double m_flOpacity;

        /// <summary>
        /// Defines whether the thumbnail is visible.
        /// </summary>
        private bool m_fVisible;

        /// <summary>
        /// The ID of the thumbnail for Dwm Api.
        /// </summary>
        private IntPtr m_hThumb;

        /// <summary>
        /// The destination window HWND.
        /// </summary>
        private IntPtr m_hwndDest;

        /// <summary>
        /// The source window HWND.
        /// </summary>
        private IntPtr m_hwndSrc;

        /// <summary>
        /// The target area.
        /// </summary>
        private DwmRect m_rcDest;

        /// <summary>
        /// The source area.
        /// </summary>
        private DwmRect m_rcSrc;

        /// <summary>
        /// The destination window.
        /// </summary>
        private Visual m_wndDest;

        /// <summary>
        /// The source window.
        /// </summary>
        private Visual m_wndSrc;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmThumbnail"/> class.
        /// </summary>
        /// <param name="sourceWindow">The window from which the Thumbnail will be rendered.</param>
        public DwmThumbnail(IntPtr sourceWindow)
        {
            // All handles start at zero, so HasValidHandle stays false until Register obtains a
            // thumbnail; visible and fully opaque are what the cached getters report before any
            // native update.
            m_hwndSrc = IntPtr.Zero;
            m_hwndDest = IntPtr.Zero;
            m_hThumb = IntPtr.Zero;
            m_rcSrc = new DwmRect();
            m_rcDest = new DwmRect();
            m_fVisible = true;
            m_flOpacity = 1.0;

            // A zero handle is not rejected here; Register passes it unchanged to
            // DwmRegisterThumbnail.
            m_hwndSrc = sourceWindow;

            // LayoutUpdated fires after layout passes of the whole dispatcher, not only this
            // element's, so the bounds are re-projected often; the handler does nothing until a
            // thumbnail handle exists.
            LayoutUpdated += OnLayoutUpdated;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmThumbnail"/> class.
        /// </summary>
        /// <param name="sourceVisual">The visual from which the Thumbnail will be rendered.</param>
        public DwmThumbnail(Visual sourceVisual)
            : this(sourceVisual.GetWpfHwnd())
        {
            // The chained constructor has already resolved the handle from the visual; the visual
            // is kept only so SourceVisual can return it.
            m_wndSrc = sourceVisual;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmThumbnail"/> class.
        /// </summary>
        /// <param name="sourceWindow">The window from which the Thumbnail will be rendered.</param>
        /// <param name="targetWindow">The window to which the Thumbnail will be rendered.</param>
        public DwmThumbnail(IntPtr sourceWindow, IntPtr targetWindow)
            : this(sourceWindow)
        {
            // Register skips everything, including its own assignment of the destination, when the
            // feature is unavailable, so without this line TargetHWnd would stay zero in that
            // case.
            m_hwndDest = targetWindow;
            Register(targetWindow);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmThumbnail"/> class.
        /// </summary>
        /// <param name="sourceWindow">The window from which the Thumbnail will be rendered.</param>
        /// <param name="targetVisual">The visual to which the Thumbnail will be rendered.</param>
        public DwmThumbnail(IntPtr sourceWindow, Visual targetVisual)
            : this(sourceWindow)
        {
            // Register(Visual) stores the visual again and passes its resolved handle to the
            // handle overload.
            m_wndDest = targetVisual;
            Register(targetVisual);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DwmThumbnail"/> class.
        /// </summary>
        /// <param name="sourceVisual">The visual from which the Thumbnail will be rendered.</param>
        /// <param name="targetVisual">The visual to which the Thumbnail will be rendered.</param>
        public DwmThumbnail(Visual sourceVisual, Visual targetVisual)
            : this(sourceVisual)
        {
            m_wndDest = targetVisual;
            Register(targetVisual);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Defines whether the thumbnail is in client only area.
        /// </summary>
        [DwmProperty]
        public bool ClientAreaOnly
        {
            get
            {
                return m_fClientAreaOnly;
            }

            set
            {
                // If feature available and we have a valid id.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    // Only the SourceClientAreaOnly flag is set, so the native update touches that
                    // member and leaves opacity, rectangles and visibility as they were.
                    ThumbnailProperties props = new ThumbnailProperties();
                    props.dwFlags = ThumbnailPropertiesFlags.SourceClientAreaOnly;
                    props.fSourceClientAreaOnly = value;

                    // The returned code is handed to SUCCEEDED and its result isn't used; the
                    // cache is assigned afterwards either way.
                    NativeMethods.SUCCEEDED(NativeMethods.DwmUpdateThumbnailProperties(m_hThumb, ref props));
                    m_fClientAreaOnly = value;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance has a valid ID.
        /// </summary>
        public bool HasValidHandle
        {
            get
            {
                // Composition must also be on, so a handle obtained before composition was
                // switched off no longer counts as valid.
                return Dwm.Composition.Enabled && m_hThumb != IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gives the ID of the thumbnail for the Dwm API.
        /// </summary>
        public IntPtr ID
        {
            get
            {
                return m_hThumb;
            }
        }

        /// <summary>
        /// The opacity of the thumbnail.
        /// </summary>
        [DwmProperty]
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "We must test for availability and then for handle to determine whether opacity is available.")]
        public double Opacity
        {
            get
            {
                return m_flOpacity;
            }
            // Both the range check and the update run only inside the availability branch; without
            // a thumbnail the setter returns without validating or storing the value.
            set
            {
                // If feature available and we have an handle.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    // Check range validity.
                    if (value < 0.0 || value > 1.0)
                    {
                        // The range error surfaces as a DwmException built from an
                        // ArgumentException.
                        throw new DwmException(new ArgumentException(
                            "The selected value does not fall within the expected range (0.0 to 1.0)."));
                    }

                    ThumbnailProperties props = new ThumbnailProperties();
                    props.dwFlags = ThumbnailPropertiesFlags.Opacity;
                    // The native opacity is a byte: the value is scaled by 255 and truncated, so
                    // 0.5 becomes 127 and 1.0 becomes 255.
                    props.opacity = (byte)(value * 255);

                    NativeMethods.SUCCEEDED(NativeMethods.DwmUpdateThumbnailProperties(m_hThumb, ref props));
                    m_flOpacity = value;
                }
            }
        }

        /// <summary>
        /// Retrieves the native window associated with the source visual.
        /// </summary>
        public IntPtr SourceHWnd
        {
            get
            {
                return m_hwndSrc;
            }
        }

        /// <summary>
        /// Gives the source rectangle of the thumbnail.
        /// </summary>
        [DwmProperty]
        public DwmRect SourceRectangle
        {
            get
            {
                return m_rcSrc;
            }

            set
            {
                // If feature available and we have an handle.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    ThumbnailProperties props = new ThumbnailProperties();
                    props.dwFlags = ThumbnailPropertiesFlags.SourceRectangle;
                    // Register sets this to the whole source window, from the origin to the size
                    // SourceSize reports.
                    props.rcSource = value;

                    NativeMethods.SUCCEEDED(NativeMethods.DwmUpdateThumbnailProperties(m_hThumb, ref props));
                    m_rcSrc = value;
                }
            }
        }

        /// <summary>
        /// Gives the size of the source visual.
        /// </summary>
        public DwmSize SourceSize
        {
            get
            {
                // Left at its default when the feature is unavailable or no thumbnail exists, so
                // in that case callers get an empty size and no native call is made.
                DwmSize size = new DwmSize();

                // If feature available and we have an handle.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    NativeMethods.SUCCEEDED(NativeMethods.DwmQueryThumbnailSourceSize(m_hThumb, out size));
                }

                return size;
            }
        }

        /// <summary>
        /// Retrieves the managed visual associated with the source window.
        /// </summary>
        public Visual SourceVisual
        {
            get
            {
                return m_wndSrc;
            }
        }

        /// <summary>
        /// Retrieves the native window associated with the destination visual.
        /// </summary>
        public IntPtr TargetHWnd
        {
            get
            {
                return m_hwndDest;
            }
        }

        /// <summary>
        /// Gives the target rectangle of the thumbnail.
        /// </summary>
        [DwmProperty]
        public DwmRect TargetRectangle
        {
            get
            {
                return m_rcDest;
            }

            set
            {
                // If feature available and we have an handle.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    ThumbnailProperties props = new ThumbnailProperties();
                    props.dwFlags = ThumbnailPropertiesFlags.DestinationRectangle;
                    // OnLayoutUpdated assigns this from the element's bounds mapped into its root
                    // visual's coordinates, and both layout overrides read its size back.
                    props.rcDestination = value;

                    NativeMethods.SUCCEEDED(NativeMethods.DwmUpdateThumbnailProperties(m_hThumb, ref props));
                    m_rcDest = value;
                }
            }
        }

        /// <summary>
        /// Retrieves the managed visual associated with the destination window.
        /// </summary>
        public Visual TargetVisual
        {
            get
            {
                return m_wndDest;
            }
        }

        /// <summary>
        /// Defines whether the thumbnail is visible.
        /// </summary>
        [DwmProperty]
        public bool Visible
        {
            get
            {
                return m_fVisible;
            }

            set
            {
                // If feature available and we have an handle.
                if (Dwm.IsFeatureAvailable() && HasValidHandle)
                {
                    ThumbnailProperties props = new ThumbnailProperties();
                    props.dwFlags = ThumbnailPropertiesFlags.Visible;
                    props.fVisible = value;

                    NativeMethods.SUCCEEDED(NativeMethods.DwmUpdateThumbnailProperties(m_hThumb, ref props));
                    m_fVisible = value;
                }
            }
        }

            #endregion

        #region Protected Methods

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing. The preserved rendering instructions are sent or rendered when the Avalon composition/rendering engine executes.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange its child objects.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Scales the target rectangle uniformly to fit finalSize using the smaller axis ratio,
            // so unlike MeasureOverride it can also enlarge. Example: a 200×100 target in a
            // 400×400 slot gives ratios 2 and 4, so the element arranges at 400×200.
            if (HasValidHandle)
            {
                // Gets the size of the thumbnail.
                DwmSize dwmSize = TargetRectangle.Size;

                // Gets the ratio.
                double ratio = finalSize.Width / dwmSize.Width;
                ratio = Math.Min(ratio, finalSize.Height / dwmSize.Height);

                return new Size(dwmSize.Width * ratio, dwmSize.Height * ratio);
            }

            // Without a usable thumbnail, both layout overrides report a 1×1 placeholder.
            return new Size(1, 1);
        }

        #endregion

        #region Implement IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs the same cleanup as the finalizer and also removes the instance
            // from finalization.
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // If has not been disposed already.
            if (!m_fDisposed)
            {
                // Unregister the thumbnail.
                Unregister();

                // Cleanup at last
                m_fDisposed = true;

                // Remove the object from the finalizer.
                if (disposing)
                {
                    // m_fDisposed is already set by this point, so any later Dispose or finalizer
                    // call skips Unregister.
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~DwmThumbnail()
        {
            // Passing false still unregisters the thumbnail but skips SuppressFinalize.
            Dispose(false);
        }

        #endregion

        #region Measure and Arrange overrides

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the FrameworkElement-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child. This is soft constraint.</param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of the allocated sizes for child elements.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // If we do not have a valid handle.
            if (!HasValidHandle)
            {
                // Gets the default size.
                return new Size(1, 1);
            }

            // Gets the DWM native size.
            DwmSize dwmSize = TargetRectangle.Size;
            // Measuring only shrinks: the ratio stays 1 unless an axis is larger than the space
            // offered. Example: a 200×100 target with 150 wide and unlimited height available
            // gives ratio 0.75 and a desired size of 150×75; with 400×400 or infinite space it
            // stays 200×100. Because OnLayoutUpdated rewrites TargetRectangle from the arranged
            // bounds, after the first pass this measures the previous layout result rather than
            // the Register default.
            double ratio = 1;

            // Ratio calculations.
            if (dwmSize.Width > availableSize.Width)
            {
                ratio = availableSize.Width / dwmSize.Width;
            }

            if (dwmSize.Height > availableSize.Height)
            {
                // Taking the minimum keeps one ratio for both axes when both are too large, so the
                // aspect ratio is kept.
                ratio = Math.Min(ratio, availableSize.Height / dwmSize.Height);
            }

            return new Size(dwmSize.Width * ratio, dwmSize.Height * ratio);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the CompositionChanged event of the EventsHelper object of the Dwm class.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Welberex.ElroLio.Library.DWMHelper.DwmEventArgs"/> instance containing the event data.</param>
        private void OnCompositionChanged(object sender, DwmEventArgs e)
        {
            // Is composition enabled?
            if (e.CompositionEnabled)
            {
                // If we have a valid destination handle
                if (m_hwndDest != IntPtr.Zero)
                {
                    // Register proceeds only when m_hThumb is zero, which the disabled branch
                    // below sets, so a fresh thumbnail is created for the recorded destination
                    // when composition returns.
                    Register(m_hwndDest);
                }
            }
            else
            {
                // The handle is dropped without DwmUnregisterThumbnail; m_hwndDest is kept so the
                // enabled branch can register again.
                m_hThumb = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Handles the LayoutUpdated event of the this object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            // Keeps the native thumbnail over the element: its layout box is mapped into the root
            // visual's coordinates and pushed to the thumbnail, along with the WPF opacity and
            // visibility.
            if (HasValidHandle)
            {
                if (VisualTreeHelper.GetParent(this) != null)
                {
                    // Gets the parent source.
                    PresentationSource pres = PresentationSource.FromVisual(this);
                    // An element in a tree with no presentation source can't be mapped to window
                    // coordinates, so the thumbnail is hidden and the update skipped; an element
                    // with no visual parent is hidden the same way.
                    if (pres == null)
                    {
                        Visible = false;
                        return;
                    }

                    // Gets the whole transformation.
                    GeneralTransform t = TransformToAncestor(pres.RootVisual);

                    // Gets the top-left point and the bottom-right point.
                    Point p1 = t.Transform(new Point(0, 0));
                    // Mapping both corners through the whole transform picks up offsets and
                    // scaling. Example: a 120×80 element placed at (10,20) with no other transform
                    // gives Left 10, Top 20, Right 130, Bottom 100.
                    Point p2 = t.Transform(new Point(ActualWidth, ActualHeight));

                    // Build the DwmRect instance.
                    DwmRect rc = new DwmRect();
                    // Casting truncates toward zero, so 10.7 becomes 10.
                    rc.Left = (int)p1.X;
                    rc.Top = (int)p1.Y;
                    rc.Right = (int)p2.X;
                    rc.Bottom = (int)p2.Y;

                    // Fixes the width.
                    if (rc.Width < 0)
                    {
                        // A mirroring transform can leave the right corner left of the left one. X
                        // is then moved by the negative width and the width negated, so X 130 with
                        // width −120 becomes X 10 with width 120. Only the horizontal axis is
                        // corrected.
                        rc.X += rc.Width;
                        rc.Width = -rc.Width;
                    }

                    // Updates the properties.
                    TargetRectangle = rc;
                    // base.Opacity is the element's own WPF opacity, which the Opacity property
                    // here hides; copying it each pass makes the thumbnail follow it, so 0.3
                    // becomes native 76.
                    Opacity = base.Opacity;
                    // Hidden and Collapsed both hide the thumbnail.
                    Visible = (Visibility == Visibility.Visible);
                }
                else
                {
                    Visible = false;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers the thumbnail to the specified HWND.
        /// </summary>
        /// <param name="targetWindow">The window to which the Thumbnail will be rendered.</param>
        public void Register(IntPtr targetWindow)
        {
            // If feature available and thumb not already registered.
            if (Dwm.IsFeatureAvailable() && m_hThumb == IntPtr.Zero)
            {
                // Sets the destination.
                m_hwndDest = targetWindow;

                // Appends the events.
                Dwm.Events[m_hwndDest].CompositionChanged -= OnCompositionChanged;
                // Removing before adding keeps a single subscription when Register runs again from
                // OnCompositionChanged. Registration then fills m_hThumb, after which
                // HasValidHandle can be true and the property setters below take effect.
                Dwm.Events[m_hwndDest].CompositionChanged += OnCompositionChanged;

                // Registers the thumbnail in Dwm.
                NativeMethods.SUCCEEDED(NativeMethods.DwmRegisterThumbnail(m_hwndDest, m_hwndSrc, out m_hThumb));

                // Get the source.
                var rc = new DwmRect { Width = SourceSize.Width, Height = SourceSize.Height };
                // SourceSize queries the new thumbnail once for each axis, and the whole source
                // becomes the source rectangle.
                SourceRectangle = rc;

                // Multiplying by 1.0 makes the division floating-point, so an 800×600 source gives
                // 0.75 rather than 0.
                double flRatio = 1.0 * rc.Height / rc.Width;
                rc = new DwmRect();

                // Final update of the target rectangle.
                if (flRatio < 1)
                {
                    // Wide sources get a target 100 wide with the height scaled by the ratio:
                    // 800×600 gives 100×75.
                    rc.Width = 100;
                    rc.Height = (int)(rc.Width * flRatio);
                }
                else
                {
                    // Square sources land here: 500×500 gives ratio 1 and a 100×100 target.
                    rc.Height = 100;
                    rc.Width = (int)(rc.Height * flRatio);
                }

                // This default holds until a LayoutUpdated pass, with the element in a visual
                // tree, replaces it with the element's own arranged bounds.
                TargetRectangle = rc;
            }
        }

        /// <summary>
        /// Registers the thumbnail to the specified visual.
        /// </summary>
        /// <param name="targetVisual">The visual to which the Thumbnail will be rendered.</param>
        public void Register(Visual targetVisual)
        {
            // Sets the visual.
            m_wndDest = targetVisual;

            // Calls the Register with the target's handle.
            Register(targetVisual.GetWpfHwnd());
        }

        /// <summary>
        /// Unregisters the thumbnail.
        /// </summary>
        public void Unregister()
        {
            // If feature available.
            if (Dwm.IsFeatureAvailable())
            {
                // If has valid handle.
                if (HasValidHandle)
                {
                    // When composition is off, HasValidHandle is false and the native release is
                    // skipped, but the fields are still cleared below.
                    NativeMethods.DwmUnregisterThumbnail(m_hThumb);
                }

                // Removes the event.
                Dwm.Events[m_hwndDest].CompositionChanged -= OnCompositionChanged;

                // Clearing the handle is what lets a later Register create a new thumbnail; when
                // the feature is unavailable, this method changes nothing.
                m_hThumb = IntPtr.Zero;
                m_hwndDest = IntPtr.Zero;
            }
        }

        #endregion
    }
}
