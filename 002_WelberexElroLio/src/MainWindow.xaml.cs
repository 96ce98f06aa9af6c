/*
 * The main window: borderless, with the ValleLor header on top that closes, minimizes and moves it.
 * Where desktop composition is on, glass covers the whole window; it follows composition as it is
 * turned off and on.
 */
using System;
using System.Windows;
using Welberex.ElroLio.Library.DWMHelper;

namespace Welberex.ElroLio
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------
        // The window has its handle from here on. Its DWM events are looked up by the window
        // before any glass call looks them up by handle: only events made from the window can
        // hook it (AddHandlers), and the first lookup decides which kind the window gets.
        //----------------------------------------------------------
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            EventsAttributes events = Dwm.Events[this];
            events.CompositionChanged += OnCompositionChanged;
            events.AddHandlers();

            if (Dwm.Composition.Enabled)
            {
                ExtendGlass();
            }
        }

        void OnCompositionChanged(object sender, DwmEventArgs e)
        {
            // Glass is lost when composition goes off and must be extended again when it is back.
            if (e.CompositionEnabled)
            {
                ExtendGlass();
            }
            else
            {
                Dwm.Glass[this].Restore();
            }
        }

        void ExtendGlass()
        {
            // Negative margins spread the glass over the whole window.
            Dwm.Glass[this].Extend(new DwmMargins { LeftWidth = -1, RightWidth = -1, TopHeight = -1, BottomHeight = -1 });
        }

        void OnHeaderClose(object sender, EventArgs e)
        {
            Close();
        }

        void OnHeaderMinimize(object sender, EventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        void OnHeaderDrag(object sender, EventArgs e)
        {
            DragMove();
        }
    }
}
