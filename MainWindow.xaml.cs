/*
 * The main window: borderless, with the ValleLor header on top that closes, minimizes and moves it.
 * Where desktop composition is on, glass covers the whole window; it follows composition as it is
 * turned off and on. The body shows the device list, which holds the pages of each pointing
 * device, and beside it the pages of the ValleLor part as tabs, each under its name with its view
 * bound to its view model; Apply and Default act on the selected one of those.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ValleLor;
using Welberex.ElroLio.Library.DWMHelper;
using Welberex.ElroLio.SystemAccess;

namespace Welberex.ElroLio
{
    public partial class MainWindow : Window
    {
        private GestureView m_gestureView;

        public MainWindow()
        {
            InitializeComponent();

            AddPage(new GestureViewModel());
            AddPage(new MetroUIGestureViewModel());
        }

        //----------------------------------------------------------
        // Shows a page under its name, with the view its ID names and the view model as the
        // view's DataContext.
        //----------------------------------------------------------
        void AddPage(IPageViewModel page)
        {
            FrameworkElement view;
            switch (page.ViewModelID)
            {
                case "viewGesture":
                    m_gestureView = new GestureView();
                    view = m_gestureView;
                    break;
                case "viewMetroUIGesture":
                    view = new MetroUIGestureView();
                    break;
                default:
                    return;
            }
            view.DataContext = page;
            pages.Items.Add(new TabItem { Header = page.Name, Content = view });
        }

        IPageViewModel SelectedPage
        {
            get
            {
                TabItem item = (TabItem)pages.SelectedItem;
                return item == null ? null : (IPageViewModel)((FrameworkElement)item.Content).DataContext;
            }
        }

        //----------------------------------------------------------
        // Apply saves the selected page's settings to the device and persists them.
        //----------------------------------------------------------
        void OnApply(object sender, RoutedEventArgs e)
        {
            IPageViewModel page = SelectedPage;
            GestureViewModel gestures = page as GestureViewModel;
            if (gestures != null)
            {
                Configuration.Instance.SaveTouchpadSettings(gestures.TouchpadViewSettings, true);
            }

            MetroUIGestureViewModel edgeSwipes = page as MetroUIGestureViewModel;
            if (edgeSwipes != null)
            {
                Configuration.Instance.SaveTouchpadSettings(edgeSwipes.TouchpadViewSettings, true);
            }
        }

        //----------------------------------------------------------
        // Default shows the device defaults on the selected page; Apply then saves them.
        //----------------------------------------------------------
        void OnDefault(object sender, RoutedEventArgs e)
        {
            RefreshSelectedPage(true);
        }

        //----------------------------------------------------------
        // Shows on the selected page the device defaults, or what the device holds now.
        //----------------------------------------------------------
        void RefreshSelectedPage(bool bDefaults)
        {
            IPageViewModel page = SelectedPage;
            GestureViewModel gestures = page as GestureViewModel;
            if (gestures != null)
            {
                gestures.RefreshGestureSettings(bDefaults ? Configuration.Instance.GetDefaultTouchpadGestureSettings() : Configuration.Instance.GetTouchpadGestureSettings());
            }

            MetroUIGestureViewModel edgeSwipes = page as MetroUIGestureViewModel;
            if (edgeSwipes != null)
            {
                edgeSwipes.RefreshGestureSettings(bDefaults ? Configuration.Instance.GetDefaultTouchpadMetroUIGestureSettings() : Configuration.Instance.GetTouchpadMetroUIGestureSettings());
            }
        }

        //----------------------------------------------------------
        // A selected page shows what the device holds now, as other pages may have saved since it
        // was loaded, so that Apply writes only what is changed on it. The gesture page's demo
        // clip stops when the page is left and when the window closes.
        //----------------------------------------------------------
        void OnPageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The device pages have buttons of their own.
            pageButtons.Visibility = SelectedPage == null ? Visibility.Collapsed : Visibility.Visible;

            // Lists inside the pages raise this event too; only a tab of this control is refreshed.
            if (e.AddedItems.Contains(pages.SelectedItem))
            {
                RefreshSelectedPage(false);
            }

            foreach (object item in e.RemovedItems)
            {
                TabItem page = item as TabItem;
                if (page != null && page.Content == m_gestureView)
                {
                    m_gestureView.StopMediaPlayback();
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            m_gestureView.StopMediaPlayback();
            base.OnClosed(e);
        }

        //----------------------------------------------------------
        // The window has its handle from here on. Its DWM events are looked up by the window
        // before any glass call looks them up by handle: the first lookup decides which kind the
        // window gets, and only events made from the window hook it (AddHandlers) with the glass
        // made from the window.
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
