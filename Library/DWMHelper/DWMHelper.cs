/*
 * Turns DWM window messages into per-window managed events and holds per-window switcher settings,
 * with helper classes that hand out one attribute object per window handle. EventsHelper and
 * FlipHelper create an EventsAttributes or FlipAttributes on first lookup and cache it, so handle
 * and visual lookups for the same window share an instance. EventsAttributes.AddHandlers attaches
 * a WpfHookClass hook to the window and gives it this events object plus the window's non-client
 * and glass attributes. The hook's WndProc then raises the matching event for composition,
 * non-client rendering, colourisation and maximize messages, and answers hit tests over glass as
 * caption. FlipAttributes writes its settings through WindowAttributes, and FlipHelper starts or
 * stops the switcher or simulates its keystrokes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Welberex.ElroLio.Library.DWMHelper.Internal;
using System.Collections.Generic;

namespace Welberex.ElroLio.Library.DWMHelper
{
    #region EventsAttributes Class

    /// <summary>
    /// The EventsAttributes class handles events of DWM attached to a HWND.
    /// </summary>
    public class EventsAttributes
    {
        #region WpfHookClass Class

        /// <summary>
        /// The WpfHookClass class is a WPF hook that helps events execution.
        /// </summary>
        internal class WpfHookClass
        {
            #region Static Members

            /// <summary>
            /// The collection that contains all handles.
            /// </summary>
            private static readonly Dictionary<IntPtr, WpfHookClass> m_lstHooks =
                new Dictionary<IntPtr, WpfHookClass>();

            /// <summary>
            /// The hook object instance.
            /// </summary>
            private static readonly WpfHookClass s_hook = new WpfHookClass();

            #endregion

            #region Private Fields

            /// <summary>
            /// The window's handle.
            /// </summary>
            private readonly IntPtr m_hwnd;

            /// <summary>
            /// The instance of the EventsAttributes class.
            /// </summary>
            internal EventsAttributes m_ea;

            /// <summary>
            /// The instance of the GlassAttributes class.
            /// </summary>
            internal GlassAttributes m_ga;

            /// <summary>
            /// The instance of the HwndSource class.
            /// </summary>
            private HwndSource m_hwndSource;

            /// <summary>
            /// The instance of the NonClientAreaAttributes class.
            /// </summary>
            internal NonClientAreaAttributes m_ncar;

            #endregion

            #region Constructors

            /// <summary>
            /// This constructor is to be used for the current application.
            /// </summary>
            private WpfHookClass()
            {
                // Used only for the static s_hook, which is attached to no window and lets callers
                // reach the instance indexer over the shared dictionary.
                m_hwnd = IntPtr.Zero;
            }

            /// <summary>
            /// This constructor is to be used for visuals outside of the curretn application.
            /// </summary>
            /// <param name="visual">The visual to hook.</param>
            public WpfHookClass(Visual visual)
            {
                m_hwnd = IntPtr.Zero;
                if (visual == null)
                {
                    throw new ArgumentNullException("visual");
                }

                // Only visuals hosted in an HwndSource can be hooked; a visual with another
                // presentation source, or none, is rejected with the same ArgumentNullException as
                // a null visual.
                m_hwndSource = PresentationSource.FromVisual(visual) as HwndSource;
                if (m_hwndSource == null)
                {
                    throw new ArgumentNullException("visual");
                }

                // The handle is kept for IsOnGlass, which measures this window's client area on
                // each hit test.
                m_hwnd = m_hwndSource.Handle;
                // Handling Disposed detaches WndProc when the window's source goes away.
                m_hwndSource.Disposed += OnSourceDisposed;
                // From here on, WndProc sees this window's messages before WPF's own handling
                // does.
                m_hwndSource.AddHook(WndProc);
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gives access to the main hook of the current application.
            /// </summary>
            public static WpfHookClass Hooks
            {
                get
                {
                    return s_hook;
                }
            }

            /// <summary>
            /// Indexer to enumerate hooks.
            /// </summary>
            /// <param name="hwnd">The handle to find.</param>
            /// <returns>A HOOK instance for the given handle.</returns>
            public WpfHookClass this[IntPtr hwnd]
            {
                get
                {
                    // If the dictionary does not contain the specified key.
                    if (!m_lstHooks.ContainsKey(hwnd))
                    {
                        // The first lookup for a handle builds a hook from the root visual of the
                        // HwndSource wrapping it, and later lookups return that same hook until it
                        // is released, so each window is hooked at most once at a time.
                        m_lstHooks[hwnd] = new WpfHookClass(HwndSource.FromHwnd(hwnd).RootVisual);
                    }

                    // Returns the hook for the specified handle.
                    return m_lstHooks[hwnd];
                }
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Event handler for the Disposed event of the HwndSource object.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
            private void OnSourceDisposed(object sender, EventArgs e)
            {
                // If the source is valid.
                if (m_hwndSource != null)
                {
                    // Clearing the reference makes a second call, such as ReleaseHandle after the
                    // source was already disposed, do nothing. The handle's entry goes too, so a
                    // later AddHandlers, or a new window with the same handle, gets a new hook.
                    m_hwndSource.RemoveHook(WndProc);
                    m_hwndSource = null;
                    m_lstHooks.Remove(m_hwnd);
                }
            }

            /// <summary>
            /// Releases resource handled by the current instance.
            /// </summary>
            public void ReleaseHandle()
            {
                // Manual release and window destruction share this one detaching path.
                OnSourceDisposed(this, EventArgs.Empty);
            }

            /// <summary>
            /// The real window procedure.
            /// </summary>
            /// <param name="hwnd">The source window.</param>
            /// <param name="msg">The message.</param>
            /// <param name="wParam">The first parameter of the message.</param>
            /// <param name="lParam">The other parameter of the message.</param>
            /// <param name="handled">If the message has been handled.</param>
            /// <returns>An object instance.</returns>
            private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
            {
                // The four DWM notifications go to the subscribers of the EventsAttributes that
                // AddHandlers stored in m_ea, with that object as sender; handled stays false for
                // them, so WPF and any later hooks still process the message.
                switch (msg)
                {
                    case NativeMethods.WM_DWMCOMPOSITIONCHANGED:
                        if (m_ea._compositionChanged != null)
                        {
                            // Each event is raised only when at least one handler is subscribed,
                            // with a new DwmEventArgs naming the event that fired.
                            m_ea._compositionChanged(m_ea, new DwmEventArgs(DwmEvent.CompositionChanged));
                        }
                        break;

                    case NativeMethods.WM_DWMNCRENDERINGCHANGED:
                        if (m_ea._nonClientRenderingChanged != null)
                        {
                            m_ea._nonClientRenderingChanged(m_ea, new DwmEventArgs(DwmEvent.NonClientRenderingChanged));
                        }
                        break;

                    case NativeMethods.WM_DWMCOLORIZATIONCOLORCHANGED:
                        if (m_ea._colorizationChanged != null)
                        {
                            m_ea._colorizationChanged(m_ea, new DwmEventArgs(DwmEvent.ColorizationChanged));
                        }
                        break;

                    case NativeMethods.WM_DWMWINDOWMAXIMIZEDCHANGE:
                        if (m_ea._windowMaximizedChange != null)
                        {
                            // Any wParam other than FALSE is reported as maximized.
                            m_ea._windowMaximizedChange(m_ea, new DwmEventArgs(DwmEvent.WindowMaximizedChange, wParam != NativeMethods.FALSE));
                        }
                        break;

                    case NativeMethods.WM_NCHITTEST:
                        // Hit tests over extended glass are answered as caption, so pressing there
                        // drags the window like a title bar; other points fall through to normal
                        // processing.
                        if (IsOnGlass(m_hwnd, m_ncar, m_ga, lParam))
                        {
                            // Marking the message handled makes HwndSource return HTCAPTION
                            // instead of passing the message on.
                            handled = true;
                            return NativeMethods.HTCAPTION;
                        }
                        break;
                }

                // Default return value.
                return IntPtr.Zero;
            }

            #endregion
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// The window's handle.
        /// </summary>
        private readonly IntPtr m_hwnd;

        /// <summary>
        /// The visual handled.
        /// </summary>
        private readonly Visual m_wnd;

        #endregion

        #region Internal Fields

        /// <summary>
        /// The event for ColorizationColorChanged (WM_DWMCOLORIZATIONCOLORCHANGED).
        /// </summary>
        private DwmEventHandler _colorizationChanged;
        
        /// <summary>
        /// The event for CompositionChanged (WM_DWMCOMPOSITIONCHANGED).
        /// </summary>
        private DwmEventHandler _compositionChanged;

        /// <summary>
        /// The event for MarginsChanged.
        /// </summary>
        private DwmEventHandler _marginsChanged;

        /// <summary>
        /// The event for NonClientRenderingChanged (WM_DWMNCRENDERINGCHANGED).
        /// </summary>
        private DwmEventHandler _nonClientRenderingChanged;

        /// <summary>
        /// The event for WindowMaximizedChange (WM_DWMWINDOWMAXIMIZEDCHANGE).
        /// </summary>
        private DwmEventHandler _windowMaximizedChange;

        /// <summary>
        /// The hook class instance associated with current used.
        /// </summary>
        private WpfHookClass m_whook;
        #endregion

        #region Constructors

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal EventsAttributes()
        {
        }

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="hwnd">The window's handle.</param>
        internal EventsAttributes(IntPtr hwnd)
        {
            // A zero handle is refused here, as EventsHelper's handle indexer also refuses it.
            if (hwnd == IntPtr.Zero)
            {
                throw new ArgumentNullException("hwnd");
            }

            m_hwnd = hwnd;
        }

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="visual">The visual.</param>
        internal EventsAttributes(Visual visual)
        {
            // Only instances built from a visual keep m_wnd, which AddHandlers uses for the
            // window's glass attributes.
            m_wnd = visual;
            m_hwnd = visual.GetWpfHwnd();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the handle of the window.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return m_hwnd;
            }
        }

        /// <summary>
        /// Gives whether events are handled for the given window.
        /// </summary>
        public bool Handled
        {
            get
            {
                // True from the moment AddHandlers attaches a hook until RemoveHandlers releases
                // it.
                return (m_whook != null);
            }
        }

        /// <summary>
        /// The ColorizationColorChanged event.
        /// </summary>
        public event DwmEventHandler ColorizationChanged
        {
            add
            {
                // Subscription without a lock: a new delegate list is built from a snapshot and
                // published with CompareExchange, and the loop retries from the newer value if
                // another thread changed the field in the meantime, so concurrent subscriptions
                // aren't lost.
                DwmEventHandler temp;
                DwmEventHandler snapshot = _colorizationChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Combine(temp, value);
                    // CompareExchange returns the value it found; the loop ends only when that
                    // equals the snapshot the combined list was built from.
                    snapshot = Interlocked.CompareExchange(ref _colorizationChanged, rtn, temp);
                } while (snapshot != temp);
            }

            remove
            {
                // The same retry loop with Delegate.Remove; removing a handler that was never
                // added leaves the list as it was.
                DwmEventHandler temp;
                DwmEventHandler snapshot = _colorizationChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Remove(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _colorizationChanged, rtn, temp);
                } while (snapshot != temp);
            }
        }

        /// <summary>
        /// The CompositionChanged event.
        /// </summary>
        public event DwmEventHandler CompositionChanged
        {
            // Same compare-and-swap accessors as ColorizationChanged; DwmThumbnail subscribes and
            // unsubscribes here, and WndProc raises it on WM_DWMCOMPOSITIONCHANGED.
            add
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _compositionChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Combine(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _compositionChanged, rtn, temp);
                } while (snapshot != temp);
            }

            remove
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _compositionChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Remove(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _compositionChanged, rtn, temp);
                } while (snapshot != temp);
            }
        }

        /// <summary>
        /// The MarginsChanged event.
        /// </summary>
        public event DwmEventHandler MarginsChanged
        {
            // No window message drives this event; within this class, only AlertMarginsChanged
            // raises it.
            add
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _marginsChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Combine(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _marginsChanged, rtn, temp);
                } while (snapshot != temp);
            }

            remove
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _marginsChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Remove(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _marginsChanged, rtn, temp);
                } while (snapshot != temp);
            }
        }

        /// <summary>
        /// The NonClientRenderingChanged event.
        /// </summary>
        public event DwmEventHandler NonClientRenderingChanged
        {
            // Raised by WndProc on WM_DWMNCRENDERINGCHANGED, with no extra data.
            add
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _nonClientRenderingChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Combine(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _nonClientRenderingChanged, rtn, temp);
                } while (snapshot != temp);
            }

            remove
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _nonClientRenderingChanged;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Remove(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _nonClientRenderingChanged, rtn, temp);
                } while (snapshot != temp);
            }
        }

        /// <summary>
        /// The WindowMaximizedChange event.
        /// </summary>
        public event DwmEventHandler WindowMaximizedChange
        {
            // Subscribers receive the maximized flag that WndProc derives from wParam.
            add
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _windowMaximizedChange;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Combine(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _windowMaximizedChange, rtn, temp);
                } while (snapshot != temp);
            }

            remove
            {
                DwmEventHandler temp;
                DwmEventHandler snapshot = _windowMaximizedChange;
                do
                {
                    temp = snapshot;
                    DwmEventHandler rtn = (DwmEventHandler)Delegate.Remove(temp, value);
                    snapshot = Interlocked.CompareExchange(ref _windowMaximizedChange, rtn, temp);
                } while (snapshot != temp);
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Checks whether on the window's glass.
        /// </summary>
        /// <param name="hwnd">A window handle</param>
        /// <param name="ncar">An instance of the NonClientAreaAttributes class</param>
        /// <param name="ga">An instance of the GlassAttributes class</param>
        /// <param name="pos">The position of the cursor</param>
        /// <returns><c>true</c> if the position lies on the glass area; otherwise <c>false</c>.</returns>
        private static Boolean IsOnGlass(IntPtr hwnd, NonClientAreaAttributes ncar, GlassAttributes ga, IntPtr pos)
        {
            // If the drag extended feature is not enabled, early exit.
            if (!ga.DragExtendedArea)
            {
                // Dragging by glass is opt-in through GlassAttributes.DragExtendedArea; with it
                // off, every hit test keeps its default result.
                return false;
            }

            DwmRect rc;

            // Obtenir les marges
            DwmMargins m = ga.Margins;

            // If the entire area is extended, always returns true.
            if (m.IsEntireWindow)
            {
                // When glass covers the whole window, every point counts, so the cursor position
                // is not read.
                return true;
            }

            // The hit-test lParam packs screen x in the low 16 bits and y in the high 16 bits, both
            // signed; for example, 0x012C00C8 yields x 200 and y 300, and 0x012CFF38 x -200.
            int lParam = (int)pos.ToInt64();

            // Get the position.
            Point mp = new Point((short)(lParam & 0xffff), lParam >> 16);

            // Gets the position on the screen.
            NativeMethods.POINT pt = new NativeMethods.POINT();

            // Obtient les limites de la fenêtre
            NativeMethods.GetClientRect(hwnd, out rc);

            // Convertit en coordonnées écran
            NativeMethods.MapWindowPoints(hwnd, IntPtr.Zero, ref pt, 1);

            // pt starts at (0,0) in client coordinates, so mapping it to the screen yields the
            // client area's top-left corner on screen. That point becomes the rectangle's origin,
            // while GetClientRect supplied the width and height.
            rc.X = pt.x;
            rc.Y = pt.y;

            // Rajuste sur la droite si besoin
            if (ncar.RightToLeftLayout)
            {
                // With RightToLeftLayout set, the origin is offset by the right margin width
                // instead of the left one.
                rc.X += m.RightWidth;
            }
            else
            {
                rc.X += m.LeftWidth;
            }

            // The rectangle is shrunk by all four margins to the part that isn't glass. Example:
            // an 800×600 client area at screen (100,50) with margins left 10, right 10, top 40 and
            // bottom 0 becomes 780×560 at (110,90).
            rc.Y += m.TopHeight;
            rc.Width -= m.LeftWidth + m.RightWidth;
            rc.Height -= m.TopHeight + m.BottomHeight;

            // Points outside that interior lie on a glass margin: with the example above,
            // (105,200) is left of 110 and gives true, while (500,300) gives false.
            return !rc.Contains((int)mp.X, (int)mp.Y);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Raises the MarginsChanged event.
        /// </summary>
        internal void AlertMarginsChanged()
        {
            // Raised with this object as sender, like the message-driven events.
            if (_marginsChanged != null)
            {
                _marginsChanged(this, new DwmEventArgs(DwmEvent.MarginsChanged));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds handlers.
        /// </summary>
        public void AddHandlers()
        {
            // A hook is attached only while none is held, and only for instances built from a
            // visual or a window handle. The window's hook comes from the shared indexer, which
            // creates it on first use. It is then given this object plus the window's non-client
            // and glass attributes, which WndProc and IsOnGlass read on every message they handle.
            if (m_whook == null && (m_wnd != null || m_hwnd != IntPtr.Zero))
            {
                // The hook is shared per handle, so its m_ea, m_ncar and m_ga belong to whichever
                // EventsAttributes attached last.
                m_whook = WpfHookClass.Hooks[m_hwnd];
                m_whook.m_ea = this;
                m_whook.m_ncar = Dwm.NonClientArea[m_hwnd];
                if (m_wnd != null)
                {
                    m_whook.m_ga = Dwm.Glass[m_wnd];
                }
                else
                {
                    m_whook.m_ga = Dwm.Glass[m_hwnd];
                }
            }
        }

        /// <summary>
        /// Removes handlers.
        /// </summary>
        public void RemoveHandlers()
        {
            if (m_whook != null)
            {
                // ReleaseHandle removes WndProc from the window, after which no message-driven
                // events are raised for it; subscribers stay attached to the delegate fields.
                m_whook.ReleaseHandle();
                m_whook = null;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            // Doubled braces are literal, so the result reads {Handled = True} or {Handled =
            // False}.
            return String.Format(CultureInfo.InvariantCulture, "{{Handled = {0}}}", Handled);
        }
        #endregion
    }

    #endregion

    #region EventsHelper Class

    /// <summary>
    /// The EventsHelper helper class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "Microsoft's code. Not to worry.")]
    public sealed class EventsHelper
    {
        #region Private Fields

        /// <summary>
        /// The dictionary bound to (IntPtr -> EventsAttributes) pair.
        /// </summary>
        private Dictionary<IntPtr, EventsAttributes> m_lstEvents =
            new Dictionary<IntPtr, EventsAttributes>();

        #endregion

        #region Constructors

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal EventsHelper()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Index to find an instance of the EventsAttributes class.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="hwnd">The window's handle.</param>
        /// <returns>An EventsAttributes instance mapped the given handle.</returns>
        public EventsAttributes this[IntPtr hwnd]
        {
            get
            {
                // Handle lookups reject zero, then create the entry on first use, so every later
                // lookup for that handle returns the same instance.
                if (hwnd == IntPtr.Zero)
                {
                    throw new ArgumentNullException("hwnd");
                }
                if (!m_lstEvents.ContainsKey(hwnd))
                    m_lstEvents[hwnd] = new EventsAttributes(hwnd);

                return m_lstEvents[hwnd];
            }
        }

        /// <summary>
        /// Index to find an instance of the EventsAttributes class.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>An EventsAttributes instance mapped the given visual.</returns>
        public EventsAttributes this[Visual visual]
        {
            get
            {
                // Visual lookups key on the visual's handle, so both indexers share entries for
                // one window. Whichever runs first decides whether the instance holds the visual.
                IntPtr hwnd = visual.GetWpfHwnd();
                if (!m_lstEvents.ContainsKey(hwnd))
                    m_lstEvents[hwnd] = new EventsAttributes(visual);

                return m_lstEvents[hwnd];
            }
        }

        #endregion
    }

    #endregion

    #region FlipAttributes Class

    /// <summary>
    /// The FlipAttributes class manages 3D flip settings (Alt+Tab).
    /// </summary>
    public class FlipAttributes
    {
        #region Private Fields

        /// <summary>
        /// Defines the 3D Flip Policy.
        /// </summary>
        private DwmFlip3DPolicy m_f3dp;

        /// <summary>
        /// Defines whether Alt+Tab only shows icons.
        /// </summary>
        private Boolean m_fIconicOnly;

        /// <summary>
        /// The associated window HWND.
        /// </summary>
        private IntPtr m_hwnd;

        #endregion

        #region Constructors

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal FlipAttributes()
        {
        }

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="hwnd">The associated window.</param>
        internal FlipAttributes(IntPtr hwnd)
        {
            // Zero is refused because every setter writes its attribute to this handle.
            if (hwnd == IntPtr.Zero)
            {
                throw new ArgumentNullException("hwnd");
            }

            m_hwnd = hwnd;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Defines whether Alt+Tab only shows icons.
        /// </summary>
        public Boolean ForceIconicRepresentation
        {
            get
            {
                // Returns the last value set through this object rather than reading the window;
                // it starts false.
                return m_fIconicOnly;
            }

            set
            {
                // The flag is written as TRUE or FALSE before it is cached, so if SetValue throws,
                // the cached value is unchanged.
                WindowAttributes.SetValue(m_hwnd, WindowAttribute.ForceIconicRepresentation, value ? NativeMethods.TRUE : NativeMethods.FALSE);
                m_fIconicOnly = value;
            }
        }

        /// <summary>
        /// Gets the window handle.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return m_hwnd;
            }
        }

        /// <summary>
        /// Defines the 3D Flip Policy.
        /// </summary>
        public DwmFlip3DPolicy Policy
        {
            get
            {
                // Also a cached value, starting at the enum's default until set.
                return m_f3dp;
            }

            set
            {
                // The enum's number is widened to int and then to IntPtr for the attribute call.
                WindowAttributes.SetValue(m_hwnd, WindowAttribute.Flip3DPolicy, (IntPtr)(int)value);
                m_f3dp = value;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            // Enum formatting gives the policy's name, shown inside literal braces.
            return String.Format(CultureInfo.InvariantCulture, "{{Policy = {0}}}", Policy);
        }

        #endregion
    }

    #endregion

    #region FlipHelper Helper Class

    /// <summary>
    /// The FlipHelper helper class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "Microsoft's code. Not to worry.")]
    public sealed class FlipHelper
    {
        #region Private Fields

        /// <summary>
        /// The dictionary bound to (IntPtr -> FlipAttributes) pair.
        /// </summary>
        private Dictionary<IntPtr, FlipAttributes> m_lstFlips =
            new Dictionary<IntPtr, FlipAttributes>();

        #endregion

        #region Constructors

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal FlipHelper()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Enters flipping mode directly.
        /// </summary>
        public void Enter()
        {
            // Does nothing when the feature is unavailable; the returned code is passed to
            // SUCCEEDED.
            if (Dwm.IsFeatureAvailable())
            {
                // Forces it to set on.
                NativeMethods.SUCCEEDED(NativeMethods.DwmpStartOrStopFlip3D(true));
            }
        }

        /// <summary>
        /// Emulates an Alt+Tab process.
        /// </summary>
        public void EnterAltTab()
        {
            // Presses Alt, Control and Tab in that order and releases them in reverse, every call
            // passing the same scan code and flag value, with KEYEVENTF_KEYUP added for the
            // releases. The keystrokes enter the system input stream rather than targeting a
            // particular window.
            NativeMethods.keybd_event(NativeMethods.VK_MENU, 0x45, NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
            NativeMethods.keybd_event(NativeMethods.VK_CONTROL, 0x45, NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
            NativeMethods.keybd_event(NativeMethods.VK_TAB, 0x45, NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
            NativeMethods.keybd_event(NativeMethods.VK_TAB, 0x45, NativeMethods.KEYEVENTF_KEYUP | NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
            NativeMethods.keybd_event(NativeMethods.VK_CONTROL, 0x45, NativeMethods.KEYEVENTF_KEYUP | NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
            NativeMethods.keybd_event(NativeMethods.VK_MENU, 0x45, NativeMethods.KEYEVENTF_KEYUP | NativeMethods.KEYEVENTF_EXTENDEDKEY, (IntPtr)0);
        }

        /// <summary>
        /// Exits flipping mode directly.
        /// </summary>
        public void Exit()
        {
            // Like Enter, with false as the argument.
            if (Dwm.IsFeatureAvailable())
            {
                // Forces it to set off.
                NativeMethods.SUCCEEDED(NativeMethods.DwmpStartOrStopFlip3D(false));
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Index to find an instance of the FlipAttributes class.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="hwnd">The window's handle.</param>
        /// <returns>An FlipAttributes instance mapped the given handle.</returns>
        public FlipAttributes this[IntPtr hwnd]
        {
            get
            {
                // Same lazy per-handle caching and zero check as EventsHelper.
                if (hwnd == IntPtr.Zero)
                {
                    throw new ArgumentNullException("hwnd");
                }

                if (!m_lstFlips.ContainsKey(hwnd))
                    m_lstFlips[hwnd] = new FlipAttributes(hwnd);

                return m_lstFlips[hwnd];
            }
        }

        /// <summary>
        /// Index to find an instance of the FlipAttributes class.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="visual">The visual</param>
        /// <returns>An FlipAttributes instance mapped the given visual.</returns>
        public FlipAttributes this[Visual visual]
        {
            get
            {
                // Visual lookups go through the handle indexer, so the zero-handle check applies
                // here too and both forms share one entry.
                return this[visual.GetWpfHwnd()];
            }
        }
        #endregion
    }

    #endregion
}
