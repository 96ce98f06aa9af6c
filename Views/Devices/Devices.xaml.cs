/*
 * A WPF page builds one settings page per pointing device and polls once a second to keep the
 * touchpad's on/off state in step with the system. The constructor builds the device list and
 * starts the timer, then hooks system power and session events. BuildData picks one of seven
 * touchpad views and view models from the OS version and configuration, then adds an optional
 * pointstick page and a mouse page. It keeps the touchpad view model in m_touchpadViewModel, and
 * each tick casts it back using the same branching. The tick, and the power and session handlers
 * through StopPolling, share m_bPollingStopped and the timer under m_pollinglock, so a stop is not
 * undone by a tick that is finishing.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Welberex.ElroLio.Library;
using System.Timers;
using Microsoft.Win32;
using System.Windows.Threading;
using Welberex.ElroLio.Library.ViewModels;
using Welberex.ElroLio.SystemAccess;
using Welberex.ElroLio.Devices;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio.Views.Devices
{
    /// <summary>
    /// Page listing the pointing devices
    /// </summary>
    public partial class Devices : UserControl
    {
        /// <summary>
        /// Guards Display_Loaded, because Loaded can fire again each time the control re-enters the
        /// visual tree, and only the first time selects the first device.
        /// </summary>
        private bool m_isLoaded;

        /// <summary>
        /// Device status read on the previous successful tick, or in InitDeviceStatusPollingTimer
        /// before the first tick; a difference from the current reading marks a change.
        /// </summary>
        private bool m_bPreDeviceStatus;
        /// <summary>
        /// Created and started by InitDeviceStatusPollingTimer from BuildData, so StopPolling
        /// checks it for null.
        /// </summary>
        private System.Timers.Timer m_StatusPollingTimer;
        // Set while the session is locked or the system suspended, so a tick in progress leaves
        // the timer stopped.
        private bool m_bPollingStopped;
        /// <summary>
        /// Declared with the base type; OnTimedEvent casts it to the concrete type chosen by the
        /// same OS and configuration tests as BuildData. If those tests answer differently later,
        /// the cast throws InvalidCastException, which the tick's catch logs.
        /// </summary>
        private ViewModel m_touchpadViewModel;

        /// <summary>
        /// Held by the tick while it updates the touchpad state and re-enables the timer, and by
        /// StopPolling, so the two never interleave.
        /// </summary>
        private object m_pollinglock;

        public Devices()
        {
            // Must come first: BuildData uses FindResource and the devices control, both of which
            // come from the XAML this loads.
            InitializeComponent();

            // Also starts the polling timer, so ticks can begin before the page is loaded or
            // shown.
            BuildData();
            Loaded += new RoutedEventHandler(Display_Loaded);
            // These are static events raised by the system; the handlers touch only the stop flag
            // and the timer, and always do so through StopPolling's lock.
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            SystemEvents.SessionEnding += SystemEvents_SessionEnding;
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
            m_pollinglock = new object();
        }

        /// <summary>
        /// Add Pointing Device ,based on configuration
        /// </summary>
        private void BuildData()
        {
            // The order of the adds below is the display order; the touchpad page is always added
            // first and is the one Display_Loaded selects.
            ObservableCollection<Device> devicesList = new ObservableCollection<Device>();

            OperatingSystem Environment_OperatingSystem = System.Environment.OSVersion;
            Version OS_Version = Environment_OperatingSystem.Version;

            // Matches version 6.2, 6.3, 10.0 or 10.1. Without a compatibility manifest, Windows
            // 8.1 and later report 6.2, which still lands here. Anything else falls to the Win7
            // 2013 test and then to the default clickpad view.
            if ((OS_Version.Major == 6 && ((OS_Version.Minor == 2) || (OS_Version.Minor == 3))) || (OS_Version.Major == 10 && ((OS_Version.Minor == 0) || (OS_Version.Minor == 1))))
            {
                //win8
                if (SystemAccess.Configuration.Instance.IsClickpad())
                {
                    //clickpad
                    if (SystemAccess.Configuration.Instance.IsWin8TouchpadUIWithScrollZoom())
                    {
                        //clickpad win8 scrolling zooming
                        Welberex.ElroLio.Views.ClickpadViewsWin8.BasicViewWithScrollZoom TouchPadBasicView = new ElroLio.Views.ClickpadViewsWin8.BasicViewWithScrollZoom()
                        {
                            DataContext = new ElroLio.ViewModels.ClickpadViewModelWin8(),
                        };
                        // Keeps the view model for OnTimedEvent; the cast only restates the type
                        // just assigned to DataContext.
                        m_touchpadViewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModelWin8)TouchPadBasicView.DataContext;
                        // Both the name arguments take the same localized string, and both
                        // normal-image arguments take the same resource. FindResource throws if a
                        // key is missing, while "as BitmapImage" yields null if the resource has
                        // another type.
                        devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView,
                            this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                    }
                    else
                    {
                        //clickpad win8 no scrolling zooming
                        Welberex.ElroLio.Views.ClickpadViewsWin8.BasicView TouchPadBasicView = new ElroLio.Views.ClickpadViewsWin8.BasicView()
                        {
                            DataContext = new ElroLio.ViewModels.ClickpadViewModelWin8(),
                        };
                        m_touchpadViewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModelWin8)TouchPadBasicView.DataContext;
                        devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView,
                            this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                    }
                }
                else
                {
                    //touchpad
                    if (SystemAccess.Configuration.Instance.IsWin8TouchpadUIWithScrollZoom())
                    {
                        //touchpad win8 scrolling zooming
                        Welberex.ElroLio.Views.TouchpadViewsWin8.BasicViewWithScrollZoom TouchPadBasicView = new ElroLio.Views.TouchpadViewsWin8.BasicViewWithScrollZoom()
                        {
                            DataContext = new ElroLio.ViewModels.TouchpadViewModelWin8(),
                        };
                        m_touchpadViewModel = (Welberex.ElroLio.ViewModels.TouchpadViewModelWin8)TouchPadBasicView.DataContext;
                        devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView,
                            this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                    }
                    else
                    {
                        //touchpad win8 no scrolling zooming
                        Welberex.ElroLio.Views.TouchpadViewsWin8.BasicView TouchPadBasicView = new ElroLio.Views.TouchpadViewsWin8.BasicView()
                        {
                            DataContext = new ElroLio.ViewModels.TouchpadViewModelWin8(),
                        };
                        m_touchpadViewModel = (Welberex.ElroLio.ViewModels.TouchpadViewModelWin8)TouchPadBasicView.DataContext;
                        devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView, 
                            this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                    }
                }
            }
            else if (SystemAccess.Configuration.Instance.IsWin7UI2013())
            {
                // Only this Win7 2013 branch and the Win8 group distinguish clickpad from touchpad
                // hardware.
                if (SystemAccess.Configuration.Instance.IsClickpad())
                {
                    //clickpad
                    Welberex.ElroLio.Views.ClickpadViews71.BasicView TouchPadBasicView71 = new ElroLio.Views.ClickpadViews71.BasicView()
                    {
                        DataContext = new ElroLio.ViewModels.ClickpadViewModel71(),
                    };
                    m_touchpadViewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModel71)TouchPadBasicView71.DataContext;
                    devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView71,
                        this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                }

                else
                {
                    //touchpad
                    Welberex.ElroLio.Views.TouchpadViews71.BasicView TouchPadBasicView71 = new ElroLio.Views.TouchpadViews71.BasicView()
                    {
                        DataContext = new ElroLio.ViewModels.TouchpadViewModel71(),
                    };
                    m_touchpadViewModel = (Welberex.ElroLio.ViewModels.TouchpadViewModel71)TouchPadBasicView71.DataContext;
                    devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView71,
                        this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
                }
            }
            else
            {
                //clickpad
                Welberex.ElroLio.Views.ClickpadViews.BasicView TouchPadBasicView = new ElroLio.Views.ClickpadViews.BasicView()
                {
                    DataContext = new ElroLio.ViewModels.ClickpadViewModel(),
                };
                m_touchpadViewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModel)TouchPadBasicView.DataContext;
                devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Touchpad"), Localization.GetLocalizedStringResource("IDS_Touchpad"), TouchPadBasicView,
                    this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_normal") as BitmapImage, this.FindResource("touchpad_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
            }

            // The pointstick page is added only when configured, and then sits between the
            // touchpad and the mouse.
            if (SystemAccess.Configuration.Instance.HasPointstick())
            {
                PointstickViews.BasicView pointstickBasicView = new ElroLio.Views.PointstickViews.BasicView()
                {
                    DataContext = new ElroLio.ViewModels.PointstickViewModel(),
                };
                devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Pointstick"), Localization.GetLocalizedStringResource("IDS_Pointstick"), pointstickBasicView,
                    this.FindResource("pointstick_normal") as BitmapImage, this.FindResource("pointstick_normal") as BitmapImage, this.FindResource("pointstick_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
            }
            {
                // The bare block only scopes the mouse view variable; the mouse page is added
                // unconditionally.
                MouseViews.BasicView mouseBasicView = new ElroLio.Views.MouseViews.BasicView()
                {
                    DataContext = new ElroLio.ViewModels.MouseViewModel(),
                };
                devicesList.Add(new Device(Localization.GetLocalizedStringResource("IDS_Mouse"), Localization.GetLocalizedStringResource("IDS_Mouse"), mouseBasicView,
                    this.FindResource("mouse_normal") as BitmapImage, this.FindResource("mouse_normal") as BitmapImage, this.FindResource("mouse_shadow") as BitmapImage, new Thickness(0, 0, 0, 0)));
            }

            // Assigned once; the collection is not changed afterwards, so the page set is fixed
            // for the control's lifetime.
            this.devices.ItemsSource = devicesList;

            InitDeviceStatusPollingTimer();
        }
        private void InitDeviceStatusPollingTimer()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
            // OnTimedEvent marshals its work to the dispatcher.
            m_StatusPollingTimer = new System.Timers.Timer();
            m_StatusPollingTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // One second between the end of one tick's work and the next tick, since each tick
            // disables the timer and re-enables it only after finishing.
            m_StatusPollingTimer.Interval = 1000;
            m_StatusPollingTimer.Enabled = true;
            GC.KeepAlive(m_StatusPollingTimer);
            
            // Seeds the previous status, so the first tick sees no change unless the status moves
            // or the configuration already disagrees with it.
            m_bPreDeviceStatus = Welberex.ElroLio.SystemAccess.Configuration.Instance.IsDeviceStatusOn();
        }
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // With AutoReset left at its default of true, the timer would keep firing every second
            // while this tick waits for the UI thread; disabling it first prevents overlapping
            // ticks.
            m_StatusPollingTimer.Enabled = false;
               
            // Invoke is synchronous, so this pool thread blocks until the UI work ends. The lock
            // is taken inside the delegate and again after Invoke returns, never around the call,
            // so the UI thread can take it without deadlocking.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                 delegate()
                 {

                     OperatingSystem Environment_OperatingSystem = System.Environment.OSVersion;
                     Version OS_Version = Environment_OperatingSystem.Version;
                     try
                     {

                         // Current status as the configuration reports it.
                         bool bDeviceStatusOn = Welberex.ElroLio.SystemAccess.Configuration.Instance.IsDeviceStatusOn();

                         if ((OS_Version.Major == 6 && ((OS_Version.Minor == 2) || (OS_Version.Minor == 3))) || (OS_Version.Major == 10 && ((OS_Version.Minor == 0) || (OS_Version.Minor == 1))))
                         {
                             //win8
                             if (SystemAccess.Configuration.Instance.IsClickpad())
                             {
                                 // The cast must match the view model BuildData created under the
                                 // same tests.
                                 ElroLio.ViewModels.ClickpadViewModelWin8 viewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModelWin8)m_touchpadViewModel;
                                 lock (m_pollinglock)
                                 {
                                     // Updates when the status changed since the last tick, or
                                     // when the stored touchpad-enable flag disagrees with it.
                                     // Example: previous true, now false, view model on: all three
                                     // become false. If the view model is already off but the flag
                                     // is still true, the outer test passes but the inner one
                                     // fails, so nothing is written.
                                     if ((m_bPreDeviceStatus != bDeviceStatusOn) || (bDeviceStatusOn != ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable))
                                     {
                                         if (viewModel.IsTouchpadOn != bDeviceStatusOn)
                                         {
                                             // The flag is set first because the next line copies
                                             // it to the buttons flag, which therefore always ends
                                             // equal to the touchpad flag; the view model is
                                             // updated last.
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable = bDeviceStatusOn;
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled = ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable;
                                             viewModel.IsTouchpadOn = bDeviceStatusOn;
                                         }
                                     }
                                 }
                             }
                             else
                             {
                                 ElroLio.ViewModels.TouchpadViewModelWin8 viewModel = (Welberex.ElroLio.ViewModels.TouchpadViewModelWin8)m_touchpadViewModel;
                                 lock (m_pollinglock)
                                 {
                                     if ((m_bPreDeviceStatus != bDeviceStatusOn) || (bDeviceStatusOn != ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable))
                                     {
                                         if (viewModel.IsTouchpadOn != bDeviceStatusOn)
                                         {
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable = bDeviceStatusOn;
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled = ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable;
                                             viewModel.IsTouchpadOn = bDeviceStatusOn;
                                         }
                                     }
                                 }
                             }
                         }
                         else if (SystemAccess.Configuration.Instance.IsWin7UI2013())
                         {
                             if (SystemAccess.Configuration.Instance.IsClickpad())
                             {
                                 // Same update as the Win8 branches, applied to the Win7 2013
                                 // clickpad view model.
                                 ElroLio.ViewModels.ClickpadViewModel71 viewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModel71)m_touchpadViewModel;
                                 lock (m_pollinglock)
                                 {
                                     if ((m_bPreDeviceStatus != bDeviceStatusOn) || (bDeviceStatusOn != ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable))
                                     {
                                         if (viewModel.IsTouchpadOn != bDeviceStatusOn)
                                         {
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable = bDeviceStatusOn;
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled = ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable;
                                             viewModel.IsTouchpadOn = bDeviceStatusOn;
                                         }
                                     }
                                 }
                             }
                             else
                             {
                                 ElroLio.ViewModels.TouchpadViewModel71 viewModel = (Welberex.ElroLio.ViewModels.TouchpadViewModel71)m_touchpadViewModel;
                                 lock (m_pollinglock)
                                 {
                                     if ((m_bPreDeviceStatus != bDeviceStatusOn) || (bDeviceStatusOn != ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable))
                                     {
                                         if (viewModel.IsTouchpadOn != bDeviceStatusOn)
                                         {
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable = bDeviceStatusOn;
                                             ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled = ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable;
                                             viewModel.IsTouchpadOn = bDeviceStatusOn;
                                         }
                                     }
                                 }
                             }
                         }
                         else
                         {
                             // Fallback matching BuildData's default branch; the cast is to the
                             // clickpad view model on any hardware.
                             ElroLio.ViewModels.ClickpadViewModel viewModel = (Welberex.ElroLio.ViewModels.ClickpadViewModel)m_touchpadViewModel;
                             lock (m_pollinglock)
                             {
                                 if ((m_bPreDeviceStatus != bDeviceStatusOn) || (bDeviceStatusOn != ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable))
                                 {
                                     if (viewModel.IsTouchpadOn != bDeviceStatusOn)
                                     {
                                         ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable = bDeviceStatusOn;
                                         ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled = ElroLio.SystemAccess.Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable;
                                         viewModel.IsTouchpadOn = bDeviceStatusOn;
                                     }
                                 }
                             }
                         }

                         // Reached only when the branch above completes. After an exception the
                         // old value stays, so the next tick still treats the status as changed.
                         m_bPreDeviceStatus = bDeviceStatusOn;

                     }
                     catch
                     {
                         // Any exception in the UI work is swallowed and logged with a fixed
                         // message; the timer is still re-enabled below, so polling carries on.
                         Welberex.ElroLio.SystemAccess.Logger.Write("PollingTimer error");
                     }
                 }
           ));

            // Re-enables only if no stop was requested while the tick ran. Doing the read and set
            // under the lock keeps a concurrent StopPolling(true) from being undone here.
            lock (m_pollinglock)
            {
                m_StatusPollingTimer.Enabled = !m_bPollingStopped;
            }
        }
        /// <summary>
        /// Triggered by Page.Loaded event.Select the first item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Display_Loaded(object sender, RoutedEventArgs e)
        {

            // Loaded can repeat when the control is re-parented; this makes the initial selection
            // happen only once.
            if (!m_isLoaded)
            {
                m_isLoaded = true;
                // Index 0 is always the touchpad page, the first item BuildData adds.
                devices.SelectedIndex = 0;
                devices.SkipSelectionAnimation = false;
            }

        }
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Suspend stops polling and Resume restarts it; other power modes, such as status
            // changes, leave the timer as it is.
            if (e.Mode == PowerModes.Suspend)
            {
                StopPolling(true);
            }
            else if (e.Mode == PowerModes.Resume)
            {
                StopPolling(false);
            }
        }

        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Only logoff stops polling; a system shutdown reason is ignored. Nothing here
            // restarts polling, which is left to a later logon or unlock switch.
            if (e.Reason == SessionEndReasons.Logoff)
            {
                StopPolling(true);
            }
        }

        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // Logoff, console disconnect and lock stop polling, and the matching logon, console
            // connect and unlock restart it; other reasons, such as remote connects, leave the
            // timer unchanged.
            if ((e.Reason == SessionSwitchReason.SessionLogoff) ||
                          (e.Reason == SessionSwitchReason.ConsoleDisconnect) ||
                          (e.Reason == SessionSwitchReason.SessionLock))
            {
                StopPolling(true);
            }
            else if ((e.Reason == SessionSwitchReason.SessionLogon) ||
                          (e.Reason == SessionSwitchReason.ConsoleConnect) ||
                          (e.Reason == SessionSwitchReason.SessionUnlock))
            {
                StopPolling(false);
            }
        }

        /// <summary>
        /// Stops the polling timer, or starts it again, under the lock the tick re-enables it in.
        /// </summary>
        private void StopPolling(bool bStop)
        {
            // Shares the tick's lock, so the flag and the Enabled state change together relative
            // to a tick re-enabling the timer.
            lock (m_pollinglock)
            {
                // Nothing is recorded before the timer exists; after that, a stop or restart takes
                // effect at once.
                if (m_StatusPollingTimer != null)
                {
                    m_bPollingStopped = bStop;
                    // Restarting sets Enabled to true, which begins a full new interval rather
                    // than resuming a partial one.
                    m_StatusPollingTimer.Enabled = !bStop;
                }
            }
        }


    }
}
