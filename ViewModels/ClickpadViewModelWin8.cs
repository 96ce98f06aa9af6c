/*
 * Backs a touchpad settings window with four tabbed pages (sensitivity, buttons, scroll and zoom,
 * gestures) and two sub-pages (tapping, multi-finger gestures). It keeps a working copy of each
 * page's settings object loaded from Configuration, plus read-only defaults that fix where each
 * slider's midpoint sits. The constructor builds the combo-box lists, loads stored values and
 * pushes them through the bound properties, creates the views with this object as DataContext, and
 * registers change handlers last, so the writes made while loading happen before any handler is
 * attached. Save writes only the page currently shown, Cancel reloads that page unless it is
 * marked saved, and Default loads the configured defaults. Page changes go out through the
 * TransitionSubScreen event, and picking the generic Run entry opens a file dialog that appends
 * one custom item to the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Microsoft.Win32;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using Welberex.ElroLio.Library;
using Welberex.ElroLio.SystemAccess;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.Library.Commands;
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Views.ClickpadViewsWin8;
using Welberex.ElroLio.Library.ViewModels;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio.ViewModels
{
    /// <summary>
    /// Derives from ViewModel, whose expression-based RaisePropertyChanged the string overload
    /// below feeds. One instance serves as DataContext for all six views made in CreateViews, so
    /// every binding in those views resolves against the properties here.
    /// </summary>
    public class ClickpadViewModelWin8 : ViewModel
    {
        #region private enum
        /// <summary>
        /// Tabbed pages in tab order; the numeric values double as tab indexes, and the navigation
        /// methods compare them to choose the slide direction. The two sub-pages have no entry, so
        /// m_wCurrentPageView keeps naming the parent page while a sub-page is shown.
        /// </summary>
        private enum WindowTabEnum
        {
            /// <summary>
            /// Value 0, the lowest index, so moving here always passes LeftToRight = true;
            /// CreateViews records it as the starting page.
            /// </summary>
            SensitivityView,
            ButtonsView,
            ScrollZoomView,
            /// <summary>
            /// Value 3, the highest index, so NavigateToGestures always passes LeftToRight = false.
            /// </summary>
            GesturesView,
        }
        #endregion
        #region Private members

        /// <summary>
        /// Null until CreateViews runs; DoubleClickSpeed and RefreshClickpadButton test it to
        /// decide whether to convert through the slider range, and RegisterPropertyChangedHandler
        /// reads its combo boxes without a null check on the view itself.
        /// </summary>
        private ButtonsView m_buttonsView = null;

        // whether the save button should be on enable
        private bool m_bSaveEnabled = false;
        /// <summary>
        /// Backing fields for IsCancelEnabled and IsDefaultEnabled; Save, Cancel, Default and the
        /// change handlers change them only through those properties so the bound buttons are
        /// notified.
        /// </summary>
        private bool m_bCancelEnabled = false;
        private bool m_bDefaultEnabled = false;

        /// <summary>
        /// Gestures page and its multi-finger sub-page; the first supplies the pan-scroll slider
        /// range used by PanScrollSpeed, the second the quick-launch combo box whose
        /// SelectionChanged is hooked at registration.
        /// </summary>
        private GesturesView m_gesturesView = null;
        private MultiFingerTouchGesturesView m_multiFingerTouchGesturesView = null;

        /// <summary>
        /// Scroll/zoom page and the two sensitivity views; the settings view owns the pointer
        /// speed, touch pressure and palm blocker sliders and the tapping view owns the tapping
        /// speed slider, each null-checked before its range is used.
        /// </summary>
        private ScrollAndZoomView m_scrollAndZoomView = null;
        private ClickpadSensitivitySettingsView m_touchpadSensitivitySettingsView = null;
        private ClickpadSensitivityTappingView m_touchpadSensitivityTappingView = null;

        /// <summary>
        /// One-shot flags raised when a file dialog for a Run entry is dismissed; the matching
        /// combo box SelectionChanged handler then re-selects from the working settings and clears
        /// the flag. m_bButtonItemsUpdated serves the middle button, the L and R flags the left and
        /// right buttons, and the quick-launch flag the multi-finger list.
        /// </summary>
        private bool m_bButtonItemsUpdated = false;
        private bool m_bLButtonItemsUpdated = false;
        private bool m_bRButtonItemsUpdated = false;
        private bool m_bQuickLaunchItemsUpdated = false;
        /// <summary>
        /// Per-page saved markers: Save sets the marker of the page it wrote, and setting
        /// IsSaveEnabled to true clears the current page's marker, so Cancel reloads from
        /// Configuration only when there has been an edit since the last save.
        /// </summary>
        private bool m_bIsSensitivitySaved = false;
        private bool m_bIsButtonsSaved = false;
        private bool m_bIsScrollZoomSaved = false;
        private bool m_bIsGestureSaved = false;
        /// <summary>
        /// Set by a sensitivity Save and cleared by Default or by a change to the matching slider;
        /// while set, RefreshClickpadSensitivity leaves that slider where it is.
        /// </summary>
        private bool m_bIsPointerSpeedSaved = false;
        private bool m_bIsTouchPressureSaved = false;

        // current view in the left side window
        private WindowTabEnum m_wCurrentPageView;
        /// <summary>
        /// Tab index of the last page navigated to, stored as the int of a WindowTabEnum value and
        /// compared with the destination's index to pick LeftToRight.
        /// </summary>
        private int m_currentTabIndex;

        // All pages touchpad settings
        private TouchpadSensitivity m_touchpadSensitivity;
        /// <summary>
        /// Together with m_touchpadSensitivity these hold the live edit state: property setters
        /// write into them, Save passes the current page's object to Configuration, and Cancel or
        /// Default overwrite their fields through the Refresh methods.
        /// </summary>
        private TouchpadButton m_touchpadButton;
        private TouchpadGestureSettings m_touchpadGestureSettings;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom;

        // Touchpad default settings
        private TouchpadSensitivity m_touchpadSensitivity_def;
        /// <summary>
        /// Read once in LoadConfigurations and never written afterwards; each slider property
        /// passes the matching default to ConvertToSlider or ConvertFromSlider so that value sits
        /// exactly at the slider midpoint.
        /// </summary>
        private TouchpadButton m_touchpadButton_def;
        private TouchpadGestureSettings m_touchpadGestureSettings_def;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom_def;

        /// <summary>
        /// Created lazily by the command getters below, each wrapping one private method; the same
        /// instance is returned on every later get.
        /// </summary>
        private DelegateCommand m_backToSensitivityCommand;
        private DelegateCommand m_cancelCommand;
        private DelegateCommand m_defaultCommand;
        private DelegateCommand m_goToTappingSettingsCommand;
        private DelegateCommand m_navigateBackToGesturesCommand;
        private DelegateCommand m_navigateButtonsCommand;
        private DelegateCommand m_navigateGesturesCommand;
        private DelegateCommand m_navigateMultiFingerGesturesCommand;
        private DelegateCommand m_navigateScrollAndZoomCommand;
        private DelegateCommand m_navigateSensitivityCommand;
        private DelegateCommand m_saveCommand;

        /// <summary>
        /// Backing delegate for TransitionSubScreen; the add and remove accessors swap it
        /// atomically, and the navigation methods invoke it directly after a null check.
        /// </summary>
        private EventHandler<EventArgs<TransitionEventArgs>> m_eventTransitionSubScreen;

        // Each View's references
        private ObservableCollection<ScrollZoneSizeItem> m_oScrollZoneSizeSelections;
        /// <summary>
        /// Quick-launch entries; the first m_iLaunchActionBaseCount items are fixed, and at most
        /// one custom Run item carrying a chosen file name is kept after them.
        /// </summary>
        private ObservableCollection<LaunchActionItem> m_launchActionSelections;
        /// <summary>
        /// Number of fixed items in each click-action list, taken from the left list (six entries);
        /// a Count above it means a custom Run item has been appended.
        /// </summary>
        private int m_iClickActionBaseCount = 0;

        /// <summary>
        /// Count Default presses on the buttons page made while a custom Run item is present;
        /// Cancel decrements them, and Save removes the trailing custom item when the count is
        /// above zero and then resets it to zero.
        /// </summary>
        private int m_iRightButtonChangedRunRefCount = 0;
        private int m_iLeftButtonChangedRunRefCount = 0;
        private int m_iMiddleButtonChangedRunRefCount = 0;
        /// <summary>
        /// Same counting for the quick-launch list, raised by Default and lowered by Cancel on the
        /// gestures page and consumed by that page's Save.
        /// </summary>
        private int m_iMultiFingerGestureQuickLaunchRunRefCount = 0;
        /// <summary>
        /// Number of fixed quick-launch items, five or six depending on whether the blank screen
        /// entry is offered.
        /// </summary>
        private int m_iLaunchActionBaseCount = 0;
        /// <summary>
        /// One-shot suppressors: while set, the next selection of the generic Run entry (Value 0)
        /// returns without opening the file dialog and clears the flag. Cancel sets them before
        /// reloading, so a reload that lands on the generic Run entry does not prompt; Default
        /// clears them.
        /// </summary>
        private bool m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
        private bool m_bRightButtonChangedRefCount = false;
        private bool m_bLeftButtonChangedRefCount = false;
        private bool m_bMiddleButtonChangedRefCount = false;

        /// <summary>
        /// Guards for the two sub-page hops. Each forward or back method clears the flag of the
        /// opposite direction, raises its transition only while its own flag is clear, then sets
        /// it, so repeating the same command without going the other way raises the event once.
        /// </summary>
        private bool m_bSensitivityToTappingInTransit = false;
        private bool m_bTappingToSensitivityInTransit = false;
        private bool m_bGestureToMultiFingerInTransit = false;
        private bool m_bMultiFingerToGestureInTransit = false;

        /// <summary>
        /// One file picker shared by all Run entries; created in CreateViews and re-primed with
        /// FileName and InitialDirectory before each ShowDialog.
        /// </summary>
        private OpenFileDialog m_openFileDialog;

        /// <summary>
        /// Backing fields for the selected combo-box items; the setters also copy the item's
        /// ActionType into the matching assignment field of the working settings.
        /// </summary>
        private LaunchActionItem m_selectedMultiFingerGestureQuickLaunchItem;
        private ScrollZoneSizeItem m_selectedScrollZoneSizeItem;
        private ClickActionItem m_selectedMiddleButtonItem;
        private ClickActionItem m_selectedLeftButtonItem;
        private ClickActionItem m_selectedRightButtonItem;
        #endregion

        #region Constructors
        /// <summary>
        /// Touchpad Property Model, Win8-easpecific methods
        /// </summary>
        public ClickpadViewModelWin8()
        {
            // The lists must exist before LoadConfigurations, because the Refresh methods it calls
            // search them with LastOrDefault or FirstOrDefault to select items and may append a
            // custom Run item.
            CreateClickActionLeftSelections();
            CreateClickActionRightSelections();
            CreateClickActionMiddleSelections();

            CreateScrollZoneSizeSelections();
            // LoadConfigurations then runs while every view field is still null, so slider
            // properties store driver values directly; CreateViews follows, and handler
            // registration comes last because it reads combo boxes off the views and so the
            // property writes made during loading precede any attached handler.
            CreateLaunchActionSelections();

            // load the configuration
            LoadConfigurations();

            // create the default views
            CreateViews();

            // register property changed handler
            RegisterPropertyChangedHandler();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the back to sensitivity command.
        /// </summary>
        /// <value>The back to sensitivity command.</value>
        public DelegateCommand BackToSensitivityCommand
        {
            get
            {
                // Lazy creation pattern shared by all command getters: the first get builds the
                // DelegateCommand and later gets return the cached one, so bindings that read the
                // property repeatedly see a single command.
                if (m_backToSensitivityCommand == null)
                {
                    m_backToSensitivityCommand = new DelegateCommand(BackToSensitivity);
                }

                return m_backToSensitivityCommand;
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_cancelCommand == null)
                {
                    m_cancelCommand = new DelegateCommand(Cancel);
                }

                return m_cancelCommand;
            }
        }

        /// <summary>
        /// Gets or sets the launch action selections.
        /// </summary>
        /// <value>The launch action selections.</value>
        public ObservableCollection<LaunchActionItem> LaunchActionSelections
        {
            get
            {
                return this.m_launchActionSelections;
            }

            set
            {
                // Replacing the collection notifies bindings, but m_iLaunchActionBaseCount is
                // computed only in CreateLaunchActionSelections, so a collection assigned here
                // must start with the same fixed entries.
                this.m_launchActionSelections = value;
                RaisePropertyChanged<ObservableCollection<LaunchActionItem>>("LaunchActionSelections");
            }
        }

        /// <summary>
        /// Three fixed zone sizes built by CreateScrollZoneSizeSelections;
        /// RefreshClickpadScrollAndZoom selects from it by Type.
        /// </summary>
        public ObservableCollection<ScrollZoneSizeItem> ScrollZoneSizeSelections
        {
            get
            {
                return this.m_oScrollZoneSizeSelections;
            }

            set
            {
                this.m_oScrollZoneSizeSelections = value;
                RaisePropertyChanged<ObservableCollection<ScrollZoneSizeItem>>("ScrollZoneSizeSelections");
            }
        }

        /// <summary>
        /// Gets or sets the click action selections.
        /// </summary>
        /// <value>The click action selections.</value>
        public ObservableCollection<ClickActionItem> ClickActionLeftSelections { get; set; }
        /// <summary>
        /// The middle and right lists hold the same six fixed entries as the left list, so
        /// m_iClickActionBaseCount, taken from the left list, serves all three.
        /// </summary>
        public ObservableCollection<ClickActionItem> ClickActionMiddleSelections { get; set; }
        public ObservableCollection<ClickActionItem> ClickActionRightSelections { get; set; }



        /// <summary>
        /// Gets or sets the current view.
        /// </summary>
        /// <value>The current view.</value>
        public System.Windows.FrameworkElement CurrentView { get; set; }

        /// <summary>
        /// Gets the default command.
        /// </summary>
        /// <value>The default command.</value>
        public DelegateCommand DefaultCommand
        {
            get
            {
                if (m_defaultCommand == null)
                {
                    m_defaultCommand = new DelegateCommand(Default);
                }

                return m_defaultCommand;
            }
        }

        /// <summary>
        /// Gets or sets the double click speed.
        /// </summary>
        /// <value>The double click speed.</value>
        public double DoubleClickSpeed
        {
            get
            {
                // Before CreateViews the raw driver value is returned; afterwards it is mapped
                // into the slider's range with the default at the midpoint, as traced in
                // ConvertToSlider.
                if(m_buttonsView == null)
                {
                    return m_touchpadButton.dDoubleClickSpeed;
                }
                
                return ConvertToSlider(
                    m_buttonsView.DblClickSpeedSlider,
                    m_touchpadButton.dDoubleClickSpeed, 
                    m_touchpadButton_def.dDoubleClickSpeed);
            }
            set
            {
                // Incoming values are slider positions once the view exists and are converted back
                // to driver units; unlike the other slider properties, this one notifies only when
                // the stored driver value actually changes.
                if (m_buttonsView == null)
                {
                    if (m_touchpadButton.dDoubleClickSpeed != value)
                    {
                        m_touchpadButton.dDoubleClickSpeed = value;
                        RaisePropertyChanged<double>("DoubleClickSpeed");
                    }
                    return;
                }

                double dValue = ConvertFromSlider(
                    m_buttonsView.DblClickSpeedSlider, 
                    value, 
                    m_touchpadButton_def.dDoubleClickSpeed);

                if (m_touchpadButton.dDoubleClickSpeed != dValue)
                {
                    m_touchpadButton.dDoubleClickSpeed = dValue;
                    RaisePropertyChanged<double>("DoubleClickSpeed");
                }
            }
        }

        /// <summary>
        /// Gets the go to tapping settings command.
        /// </summary>
        /// <value>The go to tapping settings command.</value>
        public DelegateCommand GoToTappingSettingsCommand
        {
            get
            {
                if (m_goToTappingSettingsCommand == null)
                {
                    m_goToTappingSettingsCommand = new DelegateCommand(GoToTappingSettings);
                }

                return m_goToTappingSettingsCommand;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is buttons on.
        /// </summary>
        /// <value><c>true</c> if this instance is buttons on; otherwise, <c>false</c>.</value>
        public bool IsButtonsOn
        {
            get
            {
                return m_touchpadButton.bButtonsEnabled;
            }
            set
            {
                // Raising IsButtonsOn reaches OnTouchpadButtonOnChanged, which enables Save and
                // Cancel only when the value differs from Configuration's current button state.
                m_touchpadButton.bButtonsEnabled = value;
                RaisePropertyChanged<bool>("IsButtonsOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is two finger click on.
        /// </summary>
        /// <value><c>true</c> if this instance is two finger click on; otherwise, <c>false</c>.</value>
        public bool IsTwoFingerClickOn
        {
            get
            {
                return m_touchpadButton.bTwoFingerClickShortcut;
            }
            set
            {
                m_touchpadButton.bTwoFingerClickShortcut = value;
                RaisePropertyChanged<bool>("IsTwoFingerClickOn");
            }
        }

        /// <summary>
        /// Gets or sets whether disable navigation in button zone is selected
        /// </summary>
        public bool IsDisableNavigationInButtonZoneOn
        {
            get
            {
                return m_touchpadButton.bDisableNavigationInButtonZoneOn;
            }
            set
            {
                m_touchpadButton.bDisableNavigationInButtonZoneOn = value;
                RaisePropertyChanged<bool>("IsDisableNavigationInButtonZoneOn");
            }
        }

        /// <summary>
        /// Gets a value indicating whether disableNavigationInButtonZone check box is shown
        /// </summary>
        public bool IsDisableNavigationInButtonZoneUIShow
        {
            get
            {
                return Configuration.Instance.IsUIWithDisableNavigationInButtonZoneCheckbox();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cancel button should be enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cancel button should be enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCancelEnabled
        {
            get
            {
                return m_bCancelEnabled;
            }
            set
            {
                m_bCancelEnabled = value;
                RaisePropertyChanged<bool>("IsCancelEnabled");
            }
        }

        /// <summary>
        /// Circular and inertial scrolling on the scroll/zoom page exclude each other: switching
        /// this on from off also switches inertial scrolling off and notifies it. Switching off, or
        /// setting true while already true, touches only this flag.
        /// </summary>
        public bool IsCircularScrollingOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bCircularScrollingOn;
            }
            set
            {
                if (m_touchpadScrollAndZoom.bCircularScrollingOn == false &&
                        value == true)
                {
                    m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = !value;
                    RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
                }
                
                m_touchpadScrollAndZoom.bCircularScrollingOn = value;
                RaisePropertyChanged<bool>("IsCircularScrollingOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default button should be enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the default button should be enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultEnabled
        {
            get
            {
                return m_bDefaultEnabled;
            }
            set
            {
                m_bDefaultEnabled = value;
                RaisePropertyChanged<bool>("IsDefaultEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flick on.
        /// </summary>
        /// <value><c>true</c> if this instance is flick on; otherwise, <c>false</c>.</value>
        public bool IsFlickOn
        {

            get
            {
                return m_touchpadGestureSettings.bFlickOn;
            }
            set
            {

                m_touchpadGestureSettings.bFlickOn = value;
                RaisePropertyChanged<bool>("IsFlickOn");
            }
        }

        /// <summary>
        /// The bound value is the inverse of the stored flag: true stores b2FScrollReversed = false
        /// and false stores true. RefreshClickpadGestureSettings assigns the negated source flag,
        /// so the stored field ends equal to the source.
        /// </summary>
        public bool Is2FScrollReverseOn
        {
            get
            {
                return !m_touchpadGestureSettings.b2FScrollReversed;
            }
            set
            {
                m_touchpadGestureSettings.b2FScrollReversed = !value;
                RaisePropertyChanged<bool>("Is2FScrollReverseOn");
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is 4 finger swipe up on.
        /// </summary>
        /// <value><c>true</c> if this instance is 4 finger swipe up on; otherwise, <c>false</c>.</value>
        public bool Is4FingerSwipeUpOn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeUp;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeUp = value;
                RaisePropertyChanged<bool>("Is4FingerSwipeUpOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 4 finger swipe down on.
        /// </summary>
        /// <value><c>true</c> if this instance is 4 finger swipe down on; otherwise, <c>false</c>.</value>
        public bool Is4FingerSwipeDownOn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeDown;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeDown = value;
                RaisePropertyChanged<bool>("Is4FingerSwipeDownOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 4 finger swipe LR on.
        /// </summary>
        /// <value><c>true</c> if this instance is 4 finger swipe LR on; otherwise, <c>false</c>.</value>
        public bool Is4FingerSwipeLROn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeLR;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeLR = value;
                RaisePropertyChanged<bool>("Is4FingerSwipeLROn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 3 finger swipe up on.
        /// </summary>
        /// <value><c>true</c> if this instance is 3 finger swipe up on; otherwise, <c>false</c>.</value>
        public bool Is3FingerSwipeUpOn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeUp;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeUp = value;
                RaisePropertyChanged<bool>("Is3FingerSwipeUpOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 3 finger swipe down on.
        /// </summary>
        /// <value><c>true</c> if this instance is 3 finger swipe down on; otherwise, <c>false</c>.</value>
        public bool Is3FingerSwipeDownOn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeDown;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeDown = value;
                RaisePropertyChanged<bool>("Is3FingerSwipeDownOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 3 finger swipe LR on.
        /// </summary>
        /// <value><c>true</c> if this instance is 3 finger swipe LR on; otherwise, <c>false</c>.</value>
        public bool Is3FingerSwipeLROn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeLR;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeLR = value;
                RaisePropertyChanged<bool>("Is3FingerSwipeLROn");
            }
        }

        /// <summary>
        /// Bound straight to b3FingerTap; RefreshClickpadGestureSettings writes it through this
        /// property only on Windows 10 and copies the field directly in every case.
        /// </summary>
        public bool Is3FingerTapForWin10
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerTap;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerTap = value;
                RaisePropertyChanged<bool>("Is3FingerTapForWin10");
            }
        }

        public bool Is4FingerTapForWin10
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerTap;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerTap = value;
                RaisePropertyChanged<bool>("Is4FingerTapForWin10");
            }
        }

        /// <summary>
        /// For Win10 only, set the value of Is3FingerSwipeUpOn, Is3FingerSwipeDownOn and Is3FingerSwipeLROn
        /// </summary>
        public bool Is3FingerFlickForWin10
        {
            get
            {
                // Reports the left/right flag only; after a set all three flags are equal, but up
                // and down values loaded separately are not reflected in this getter.
                return m_touchpadGestureSettings.b3FingerSwipeLR;//Up and Down will be changed at the same time
            }
            set
            {
                // Writes three flags but raises only this property's notification, so bindings to
                // the individual 3-finger swipe properties are not told of the change.
                m_touchpadGestureSettings.b3FingerSwipeUp = value;
                m_touchpadGestureSettings.b3FingerSwipeDown = value;
                m_touchpadGestureSettings.b3FingerSwipeLR = value;
                RaisePropertyChanged<bool>("Is3FingerFlickForWin10");
            }
        }

        /// <summary>
        /// Gets the Enable state of "4 finger swipe left/Right" setting.
        /// </summary>
        /// <value><c>true</c> if the "4 finger Swipe left/Right" is enabled;
        /// otherwise, <c>false</c>.</value>
        public bool Is4FingerSwipeLREnabled
        {
            get
            {
                // True only when both this setting and gestures as a whole are on; because it
                // depends on bGesturesEnabled, IsGesturesOn's setter raises this name as well.
                return (m_touchpadGestureSettings.b4FingerSwipeLREnabled && m_touchpadGestureSettings.bGesturesEnabled);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gestures on.
        /// </summary>
        /// <value><c>true</c> if this instance is gestures on; otherwise, <c>false</c>.</value>
        public bool IsGesturesOn
        {
            get
            {
                return m_touchpadGestureSettings.bGesturesEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bGesturesEnabled = value;
                RaisePropertyChanged<bool>("IsGesturesOn");
                RaisePropertyChanged<bool>("Is4FingerSwipeLREnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is inertial scrolling on.
        /// </summary>
        /// <value><c>true</c> if this instance is inertial scrolling on; otherwise, <c>false</c>.</value>
        public bool IsInertialScrollingGesturesOn
        {
            get
            {
                return m_touchpadGestureSettings.bInertialPanScrollEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bInertialPanScrollEnabled = value;
                RaisePropertyChanged<bool>("IsInertialScrollingGesturesOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether inertial scrolling in scroll and zoom is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if inertial scrolling in scroll and zoom is on; otherwise, <c>false</c>.
        /// </value>
        public bool IsInertialScrollingScrollZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            }
            set
            {
                // Mirror of IsCircularScrollingOn: turning inertial scrolling on from off forces
                // circular scrolling off and notifies it; other transitions change only this flag.
                if (m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn == false &&
                        value == true)
                {
                    m_touchpadScrollAndZoom.bCircularScrollingOn = !value;
                    RaisePropertyChanged<bool>("IsCircularScrollingOn");
                }
             
                m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = value;
                RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the palm blocker is on.
        /// </summary>
        /// <value><c>true</c> if the palm blocker is on; otherwise, <c>false</c>.</value>
        public bool IsPalmBlockerOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchGuardTurnOn;
            }
            set
            {
                m_touchpadSensitivity.bTouchGuardTurnOn  = value;
                RaisePropertyChanged<bool>("IsPalmBlockerOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 2 fingers scroll on.
        /// </summary>
        /// <value><c>true</c> if this instance is 2 fingers scroll on; otherwise, <c>false</c>.</value>
        public bool IsPanScrollingOn
        {
            get
            {
                return m_touchpadGestureSettings.bPanScrollEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bPanScrollEnabled = value;
                RaisePropertyChanged<bool>("IsPanScrollingOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 2 fingers pinch on.
        /// </summary>
        /// <value><c>true</c> if this instance is 2 fingers pinch on; otherwise, <c>false</c>.</value>
        public bool IsPinchZoomOn
        {
            get
            {
                return m_touchpadGestureSettings.bPinchZoomEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bPinchZoomEnabled = value;
                RaisePropertyChanged<bool>("IsPinchZoomOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is 2 fingers pivot on.
        /// </summary>
        /// <value><c>true</c> if this instance is 2 fingers pivot on; otherwise, <c>false</c>.</value>
        public bool IsPivotRotationOn
        {
            get
            {
                return m_touchpadGestureSettings.bRotateEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bRotateEnabled = value;
                RaisePropertyChanged<bool>("IsPivotRotationOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is quick launch on.
        /// </summary>
        /// <value><c>true</c> if this instance is quick launch on; otherwise, <c>false</c>.</value>
        public bool IsQuickLaunchOn
        {
            get
            {
                return m_touchpadGestureSettings.bQuickLaunchOn;
            }
            set
            {
                m_touchpadGestureSettings.bQuickLaunchOn = value;
                RaisePropertyChanged<bool>("IsQuickLaunchOn");
            }
        }

        public bool IsLeftEdgeSwipeOn
        {
            get
            {
                
                return m_touchpadGestureSettings.bLeftEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bLeftEdgeSwipeOn = value;
                RaisePropertyChanged<bool>("IsLeftEdgeSwipeOn");
            }
        }

        public bool IsRightEdgeSwipeOn
        {
            get
            {

                return m_touchpadGestureSettings.bRightEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bRightEdgeSwipeOn = value;
                RaisePropertyChanged<bool>("IsRightEdgeSwipeOn");
            }
        }

        public bool IsTopEdgeSwipeOn
        {
            get
            {

                return m_touchpadGestureSettings.bTopEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bTopEdgeSwipeOn = value;
                RaisePropertyChanged<bool>("IsTopEdgeSwipeOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether save button should be enabled.
        /// </summary>
        /// <value><c>true</c> if save button should be on enable; otherwise, <c>false</c>.</value>
        public bool IsSaveEnabled
        {
            get
            {
                return m_bSaveEnabled;
            }
            set
            {
                m_bSaveEnabled = value;

                // Only a true value touches the saved markers: it marks the current page as edited
                // so the next Cancel reloads it. Setting false, as Save and Cancel do, leaves the
                // markers as they are.
                if (m_bSaveEnabled == true)
                {
                    switch (m_wCurrentPageView)
                    {
                        case WindowTabEnum.SensitivityView:
                            m_bIsSensitivitySaved = false;
                            break;
                        case WindowTabEnum.ButtonsView:
                            m_bIsButtonsSaved = false;
                            break;
                        case WindowTabEnum.ScrollZoomView:
                            m_bIsScrollZoomSaved = false;
                            break;
                        case WindowTabEnum.GesturesView:
                            m_bIsGestureSaved = false;
                            break;
                    }
                }

                RaisePropertyChanged<bool>("IsSaveEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scroll and zoom in on.
        /// </summary>
        /// <value><c>true</c> if scroll and zoom is on; otherwise, <c>false</c>.</value>
        public bool IsScrollAndZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bScrollAndZoomOn;
            }
            set
            {
                m_touchpadScrollAndZoom.bScrollAndZoomOn = value;
                RaisePropertyChanged<bool>("IsScrollAndZoomOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is tap drag lock on.
        /// </summary>
        /// <value><c>true</c> if this instance is tap drag lock on; otherwise, <c>false</c>.</value>
        public bool IsTapDragLockOn
        {
            get
            {
                return m_touchpadSensitivity.bDragLock;
            }
            set
            {
                m_touchpadSensitivity.bDragLock = value;
                RaisePropertyChanged<bool>("IsTapDragLockOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is tap to click on.
        /// </summary>
        /// <value><c>true</c> if this instance is tap to click on; otherwise, <c>false</c>.</value>
        public bool IsTapToClickOn
        {
            get
            {
                return m_touchpadSensitivity.bTapToClick;
            }
            set
            {
                m_touchpadSensitivity.bTapToClick = value;
                RaisePropertyChanged<bool>("IsTapToClickOn");
            }
        }

        public bool IsZigzagGestureOn
        {
            get
            {
                return m_touchpadSensitivity.bZigzagGesture;
            }
            set
            {
                m_touchpadSensitivity.bZigzagGesture = value;
                RaisePropertyChanged<bool>("IsZigzagGestureOn");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is Zigzag Gesture UI enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is Zigzag Gesture UI enabled; otherwise, <c>false</c>.
        /// </value>
        /// 
        public bool IsZigzagGestureUIEnable
        {
            get
            {
                return Configuration.Instance.IsTouchpadUIWithZigzagGesture();
            }
        }

        public bool IsTopEdgeSwipeGestureUIEnable
        {
            get
            {
                return Configuration.Instance.IsTouchpadUITopEdgeSwipeGesture();
            }
        }

        public bool IsWin10UIEnable
        {
            get
            {
                return Configuration.Instance.IsOsWin10();
            }
        }

        public bool IsWin8UIEnable
        {
            get
            {
                return Configuration.Instance.IsOsWin8();
            }
        }

        /// <summary>
        /// Combined OS and device conditions, evaluated against Configuration on every get; no
        /// change notification is raised for these here.
        /// </summary>
        public bool IsWin10UIWithoutPS2
        {
            get
            {
                return (Configuration.Instance.IsOsWin10() && !Configuration.Instance.IsPS2Device());    
            }
        }

        /// <summary>
        /// True only for an image sensor on Windows 8, or on Windows 10 without a PS/2 device; an
        /// image sensor on Windows 10 over PS/2 gives false, as does any non-image sensor.
        /// </summary>
        public bool IsWin8UIOrWin10UIWithoutPS2
        {
            get
            {
                return (Configuration.Instance.IsImageSensor() &&
                        (Configuration.Instance.IsOsWin8() || 
                         (Configuration.Instance.IsOsWin10() && !Configuration.Instance.IsPS2Device()))
                       );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is three button touchpad.
        /// </summary>
        /// <value><c>true</c> if this instance is three button touchpad; otherwise, <c>false</c>.</value>
        public bool IsThreeButtonTouchpad
        {
            get
            {
                // Returns false regardless of bThreeButtonTouchpad; the setter still stores the
                // value and notifies, so RefreshClickpadButton's write does reach the working
                // settings object.
                return false;
            }
            set
            {
                m_touchpadButton.bThreeButtonTouchpad = value;
                RaisePropertyChanged<bool>("IsThreeButtonTouchpad");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is touchpad on.
        /// </summary>
        /// <value><c>true</c> if this instance is touchpad on; otherwise, <c>false</c>.</value>
        public bool IsTouchpadOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchpadEnable;
            }
            set
            {
                m_touchpadSensitivity.bTouchpadEnable = value;

                // Read the saved config setting
                TouchpadSensitivity setting_on_disk = Configuration.Instance.GetTouchpadSensitivitySettings();
                // The button side effects run only when the new value matches what is already
                // stored on disk, as when RefreshClickpadSensitivity replays stored settings
                // during loading or Cancel; a user toggle that differs from disk changes only the
                // flag and leaves the buttons to Save.
                if (value == false)
                {
                    if (setting_on_disk.bTouchpadEnable == false)
                    {                        
                        // turn Buttons off now (and save), and remember we turned them off for Touchpad
                        IsButtonsOn = value; // we grab this directly just to make sure the UI reflects it                       
                        // Writes the button settings at once, outside the normal Save path, then
                        // marks the buttons page saved so a later Cancel there keeps this state;
                        // bDisabledByTouchpad is set after the save call.
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = true;
                    }
                }
                else
                {
                    // & if we're re-enabling the touchpad AND had disabled buttons, turn it back on now & save
                    if( (setting_on_disk.bTouchpadEnable == true) && 
                        (m_touchpadButton.bDisabledByTouchpad == true))
                    {
                        // Buttons come back on only when bDisabledByTouchpad shows that this
                        // touchpad rule turned them off, so buttons switched off by other means
                        // stay off.
                        IsButtonsOn = value;
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = false;
                    }
                }
                RaisePropertyChanged<bool>("IsTouchpadOn");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zoom on is on.
        /// </summary>
        /// <value><c>true</c> if zoom on is on; otherwise, <c>false</c>.</value>
        public bool IsZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bZoomOn;
            }
            set
            {
                m_touchpadScrollAndZoom.bZoomOn = value;
                RaisePropertyChanged<bool>("IsZoomOn");
            }
        }

        /// <summary>
        /// Gets the navigate back to gestures command.
        /// </summary>
        /// <value>The navigate back to gestures command.</value>
        public DelegateCommand NavigateBackToGesturesCommand
        {
            get
            {
                if (m_navigateBackToGesturesCommand == null)
                {
                    m_navigateBackToGesturesCommand = new DelegateCommand(BackToGestures);
                }

                return m_navigateBackToGesturesCommand;
            }
        }

        /// <summary>
        /// Gets the navigate buttons command.
        /// </summary>
        /// <value>The navigate buttons command.</value>
        public DelegateCommand NavigateButtonsCommand
        {
            get
            {
                if (m_navigateButtonsCommand == null)
                {
                    m_navigateButtonsCommand = new DelegateCommand(NavigateToButtons);
                }

                return m_navigateButtonsCommand;
            }
        }

        /// <summary>
        /// Gets the navigate gestures command.
        /// </summary>
        /// <value>The navigate gestures command.</value>
        public DelegateCommand NavigateGesturesCommand
        {
            get
            {
                if (m_navigateGesturesCommand == null)
                {
                    m_navigateGesturesCommand = new DelegateCommand(NavigateToGestures);
                }

                return m_navigateGesturesCommand;
            }
        }

        /// <summary>
        /// Gets the navigate multi finger gestures command.
        /// </summary>
        /// <value>The navigate multi finger gestures command.</value>
        public DelegateCommand NavigateMultiFingerGesturesCommand
        {
            get
            {
                if (m_navigateMultiFingerGesturesCommand == null)
                {
                    m_navigateMultiFingerGesturesCommand = new DelegateCommand(NavigateToMultiFingerGestures);
                }

                return m_navigateMultiFingerGesturesCommand;
            }
        }

        /// <summary>
        /// Gets the navigate scroll and zoom command.
        /// </summary>
        /// <value>The navigate scroll and zoom command.</value>
        public DelegateCommand NavigateScrollAndZoomCommand
        {
            get
            {
                if (m_navigateScrollAndZoomCommand == null)
                {
                    m_navigateScrollAndZoomCommand = new DelegateCommand(NavigateToScrollAndZoom);
                }

                return m_navigateScrollAndZoomCommand;
            }
        }

        /// <summary>
        /// Gets the navigate sensitivity command.
        /// </summary>
        /// <value>The navigate sensitivity command.</value>
        public DelegateCommand NavigateSensitivityCommand
        {
            get
            {
                if (m_navigateSensitivityCommand == null)
                {
                    m_navigateSensitivityCommand = new DelegateCommand(NavigateToSensitivity);
                }

                return m_navigateSensitivityCommand;
            }
        }

        /// <summary>
        /// Gets or sets the palm blocker.
        /// </summary>
        /// <value>The palm blocker.</value>
        public double PalmBlocker
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    // Same slider scheme as DoubleClickSpeed, using the settings view's palm
                    // blocker slider and the sensitivity default.
                    return m_touchpadSensitivity.dTouchGuard;
                }
                
                return ConvertToSlider(
                    m_touchpadSensitivitySettingsView.PalmBlockerSlider, 
                    m_touchpadSensitivity.dTouchGuard, 
                    m_touchpadSensitivity_def.dTouchGuard);
            }
            set
            {
                // Converted and notified on every set, even when the driver value does not change;
                // the notification goes to OnValueChanged.
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dTouchGuard = value;

                    RaisePropertyChanged<double>("PalmBlocker");
                    return;
                }

                m_touchpadSensitivity.dTouchGuard = ConvertFromSlider(
                    m_touchpadSensitivitySettingsView.PalmBlockerSlider, 
                    value, 
                    m_touchpadSensitivity_def.dTouchGuard);
                RaisePropertyChanged<double>("PalmBlocker");
            }
        }

        /// <summary>
        /// Gets or sets the pan scroll speed.
        /// </summary>
        /// <value>The pan scroll speed.</value>
        public double PanScrollSpeed
        {
            get
            {
                if (m_gesturesView == null)
                {
                    // Uses the gestures page slider and the gesture default; before CreateViews
                    // the raw driver value passes straight through.
                    return m_touchpadGestureSettings.dPanScrollSpeed;
                }

                return ConvertToSlider(
                    m_gesturesView.PanScrollSpeedSlider, 
                    m_touchpadGestureSettings.dPanScrollSpeed,
                    m_touchpadGestureSettings_def.dPanScrollSpeed);
            }
            set
            {
                if (m_gesturesView == null)
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = value;

                    RaisePropertyChanged<double>("PanScrollSpeed");
                    return;
                }

                m_touchpadGestureSettings.dPanScrollSpeed = ConvertFromSlider(
                    m_gesturesView.PanScrollSpeedSlider,
                    value, 
                    m_touchpadGestureSettings_def.dPanScrollSpeed);
                RaisePropertyChanged<double>("PanScrollSpeed");
            }
        }

        /// <summary>
        /// Gets or sets the pointer speed.
        /// </summary>
        /// <value>The pointer speed.</value>
        public double PointerSpeed
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dPointerSpeed;
                }

                return ConvertToSlider(
                    m_touchpadSensitivitySettingsView.PtSpeedSlider, 
                    m_touchpadSensitivity.dPointerSpeed, 
                    m_touchpadSensitivity_def.dPointerSpeed);
            }
            set
            {
                // Its change notification goes to OnPointerSpeedValueChanged, which also clears
                // m_bIsPointerSpeedSaved so a later refresh may move this slider again.
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dPointerSpeed = value;
                    RaisePropertyChanged<double>("PointerSpeed");
                    return;
                }

                m_touchpadSensitivity.dPointerSpeed = ConvertFromSlider(
                    m_touchpadSensitivitySettingsView.PtSpeedSlider, 
                    value, 
                    m_touchpadSensitivity_def.dPointerSpeed);
                RaisePropertyChanged<double>("PointerSpeed");
            }
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>The save command.</value>
        public DelegateCommand SaveCommand
        {
            get
            {
                if (m_saveCommand == null)
                {
                    m_saveCommand = new DelegateCommand(Save);
                }

                return m_saveCommand;
            }
        }

        /// <summary>
        /// Gets or sets the scroll speed.
        /// </summary>
        /// <value>The scroll speed.</value>
        public double ScrollSpeed
        {
            get
            {
                if (m_scrollAndZoomView == null)
                {
                    return m_touchpadScrollAndZoom.dScrollSpeed;
                }

                return ConvertToSlider(
                    m_scrollAndZoomView.ScrollSpeedSlider, 
                    m_touchpadScrollAndZoom.dScrollSpeed, 
                    m_touchpadScrollAndZoom_def.dScrollSpeed);
            }
            set
            {

                if (m_scrollAndZoomView == null)
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = value;
                    RaisePropertyChanged<double>("ScrollSpeed");
                    return;
                }

                m_touchpadScrollAndZoom.dScrollSpeed = ConvertFromSlider(
                    m_scrollAndZoomView.ScrollSpeedSlider, 
                    value, 
                    m_touchpadScrollAndZoom_def.dScrollSpeed);
                RaisePropertyChanged<double>("ScrollSpeed");
            }
        }

        /// <summary>
        /// Gets or sets the selected left button item.
        /// </summary>
        /// <value>The selected left button item.</value>
        public ClickActionItem SelectedLeftButtonItem
        {
            get
            {
                return m_selectedLeftButtonItem;
            }
            set
            {
                m_selectedLeftButtonItem = value;

                // A null item, as when no list entry matches the assignment, is stored but leaves
                // iLeftButtonAssignment unchanged, so the working settings keep their loaded
                // value.
                if (value != null)
                {
                    m_touchpadButton.iLeftButtonAssignment = (int)value.ActionType;
                }

                RaisePropertyChanged<ClickActionItem>("SelectedLeftButtonItem");
            }
        }

        /// <summary>
        /// Gets or sets the selected middle button item.
        /// </summary>
        /// <value>The selected middle button item.</value>
        public ClickActionItem SelectedMiddleButtonItem
        {
            get
            {
                return m_selectedMiddleButtonItem;
            }
            set
            {
                m_selectedMiddleButtonItem = value;

                if (value != null)
                {
                    m_touchpadButton.iMiddleButtonAssignment = (int)value.ActionType;
                }

                RaisePropertyChanged<ClickActionItem>("SelectedMiddleButtonItem");
            }
        }

        /// <summary>
        /// Gets or sets the selected multi finger gesture quick launch item.
        /// </summary>
        /// <value>The selected multi finger gesture quick launch item.</value>
        public LaunchActionItem SelectedMultiFingerGestureQuickLaunchItem
        {
            get
            {
                return m_selectedMultiFingerGestureQuickLaunchItem;
            }
            set
            {
                // Unlike the button setters, a null value is ignored entirely: the previous
                // selection and assignment stay, yet the change notification is still raised.
                if (value != null)
                {
                    m_selectedMultiFingerGestureQuickLaunchItem = value;

                    m_touchpadGestureSettings.iMultiFingerPressAssignment = (int)value.ActionType;
                }

                RaisePropertyChanged<LaunchActionItem>("SelectedMultiFingerGestureQuickLaunchItem");
                
            }
        }

        /// <summary>
        /// Gets or sets the selected right button item.
        /// </summary>
        /// <value>The selected right button item.</value>
        public ClickActionItem SelectedRightButtonItem
        {
            get
            {
                return m_selectedRightButtonItem;
            }
            set
            {             
                m_selectedRightButtonItem = value;

                if (value != null)
                {
                    m_touchpadButton.iRightButtonAssignment = (int)value.ActionType;
                }

                RaisePropertyChanged<ClickActionItem>("SelectedRightButtonItem");
            }
        }

        /// <summary>
        /// Gets or sets the selected scroll zone size item.
        /// </summary>
        /// <value>The selected scroll zone size item.</value>
        public ScrollZoneSizeItem SelectedScrollZoneSizeItem
        {
            get
            {
                return m_selectedScrollZoneSizeItem;
            }
            set
            {
                m_selectedScrollZoneSizeItem = value;
                // The value must be non-null because its Type is read directly;
                // RefreshClickpadScrollAndZoom passes a FirstOrDefault result, so the stored
                // ZoneSize has to match one of the three listed items.
                m_touchpadScrollAndZoom.ZoneSize = value.Type;
                RaisePropertyChanged<ScrollZoneSizeItem>("SelectedScrollZoneSizeItem");
            }
        }

        /// <summary>
        /// Gets or sets the tapping speed.
        /// </summary>
        /// <value>The tapping speed.</value>
        public double TappingSpeed
        {
            get
            {
                // Depends on the tapping sub-page's slider, which exists from CreateViews on even
                // while that sub-page is not shown.
                if (m_touchpadSensitivityTappingView == null)
                {
                    return m_touchpadSensitivity.dTappingSpeed;
                }

                return ConvertToSlider(
                    m_touchpadSensitivityTappingView.TappingSpeedSlider, 
                    m_touchpadSensitivity.dTappingSpeed, 
                    m_touchpadSensitivity_def.dTappingSpeed);
            }
            set
            {
                if (m_touchpadSensitivityTappingView == null)
                {
                    m_touchpadSensitivity.dTappingSpeed = value;
                    RaisePropertyChanged<double>("TappingSpeed");
                    return;
                }

                m_touchpadSensitivity.dTappingSpeed = ConvertFromSlider(
                    m_touchpadSensitivityTappingView.TappingSpeedSlider, 
                    value, 
                    m_touchpadSensitivity_def.dTappingSpeed);
                RaisePropertyChanged<double>("TappingSpeed");
            }
        }

        /// <summary>
        /// Gets or sets the touch pressure.
        /// </summary>
        /// <value>The touch pressure.</value>
        public double TouchPressure
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dTouchPressure;
                }

                return ConvertToSlider(
                    m_touchpadSensitivitySettingsView.TouchPressureSlider, 
                    m_touchpadSensitivity.dTouchPressure, 
                    m_touchpadSensitivity_def.dTouchPressure);
            }
            set
            {
                // Change notifications go to OnTouchPressureValueChanged, which clears
                // m_bIsTouchPressureSaved in addition to enabling the buttons.
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dTouchPressure = value;

                    RaisePropertyChanged<double>("TouchPressure");
                    return;
                }

                m_touchpadSensitivity.dTouchPressure = ConvertFromSlider(
                    m_touchpadSensitivitySettingsView.TouchPressureSlider, 
                    value, 
                    m_touchpadSensitivity_def.dTouchPressure);
                RaisePropertyChanged<double>("TouchPressure");
            }
        }

        /// <summary>
        /// Read-only capability flags, each queried from Configuration on every get; nothing here
        /// raises change notifications for them.
        /// </summary>
        public bool HasTouchpadMiddleButton
        {
            get
            {
                return Configuration.Instance.GetHasTouchpadMiddleButton();
            }
        }
        public bool IsVScroll
        {
            get
            {
                return Configuration.Instance.GetIsVScroll();
            }
        }

        public bool IsImageSensorAndWin8UI
        {
            get
            {
                return (Configuration.Instance.IsImageSensor() && Configuration.Instance.IsOsWin8());
            }
        }

        public bool IsImageSensorAndWin10UI
        {
            get
            {
                return (Configuration.Instance.IsImageSensor() && Configuration.Instance.IsOsWin10());
            }
        }

        public bool IsImageSensor
        {
            get
            {
                return (Configuration.Instance.IsImageSensor());
            }
        }

        public bool IsMultiFingerCapable
        {
            get
            {
                return (Configuration.Instance.GetIsMultiFingerCapable());
            }
        }
        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged<T>(string propertyName)
        {
            // Builds the expression () => this.<propertyName> so the base class's expression
            // overload can be used with a string. Expression.Property throws when no such property
            // exists and Lambda<Func<T>> throws when its type is not T, so a misspelt name or
            // wrong T fails at the call.
            Expression<Func<T>> propertyExpression = System.Linq.Expressions.Expression.Lambda<Func<T>>(
                System.Linq.Expressions.Expression.Property(System.Linq.Expressions.Expression.Constant(this, typeof(ClickpadViewModelWin8)), propertyName));
            this.RaisePropertyChanged<T>(propertyExpression);
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [transition sub screen].
        /// </summary>
        public event EventHandler<EventArgs<TransitionEventArgs>> TransitionSubScreen
        {
            // Lock-free subscription: combine with the handler last read and publish only if the
            // field still holds that snapshot; if another thread changed it in between,
            // CompareExchange returns the newer value and the loop retries from it.
            add
            {
                EventHandler<EventArgs<TransitionEventArgs>> previousHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Combine(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref m_eventTransitionSubScreen, newHandler, previousHandler);
                }
                while ((currentHandler != previousHandler));
            }
            // Same retry loop with Delegate.Remove; removing a handler that is not subscribed
            // leaves the invocation list as it was.
            remove
            {
                EventHandler<EventArgs<TransitionEventArgs>> previousHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Remove(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref m_eventTransitionSubScreen, newHandler, previousHandler);
                }
                while ((currentHandler != previousHandler));
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Backs to gestures.
        /// </summary>
        private void BackToGestures()
        {
            // Clearing the forward flag lets the next NavigateToMultiFingerGestures raise its
            // transition again; the back transition itself fires only if this back step has not
            // already been taken since the last forward step.
            m_bGestureToMultiFingerInTransit = false;
            if (m_eventTransitionSubScreen != null && m_bMultiFingerToGestureInTransit == false)
            {
                EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                TransitionEventArgs transEventArgs = new TransitionEventArgs
                {
                    LeftToRight = true,
                    View = m_gesturesView
                };

                eventArgs.Data = transEventArgs;
                m_eventTransitionSubScreen(this, eventArgs);
            }
            // Set even when no handler is subscribed, so later back calls stay suppressed until
            // the forward command runs.
            m_bMultiFingerToGestureInTransit = true;
        }

        /// <summary>
        /// Backs to sensitivity.
        /// </summary>
        private void BackToSensitivity()
        {
            // Same guard scheme as BackToGestures for the tapping sub-page; NavigateToSensitivity
            // also clears the forward flag.
            m_bSensitivityToTappingInTransit = false;
            if (m_eventTransitionSubScreen != null && m_bTappingToSensitivityInTransit == false)
            {
                EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                // m_wCurrentPageView stays SensitivityView through both hops, so Save, Cancel and
                // Default act on the sensitivity object while the tapping sub-page is shown.
                TransitionEventArgs transEventArgs = new TransitionEventArgs
                {
                    LeftToRight = true,
                    View = m_touchpadSensitivitySettingsView
                };

                eventArgs.Data = transEventArgs;
                m_eventTransitionSubScreen(this, eventArgs);
            }
            m_bTappingToSensitivityInTransit = true;
        }

        /// <summary>
        /// Goes to tapping settings.
        /// </summary>
        private void GoToTappingSettings()
        {
            // Forward hop to the tapping sub-page with LeftToRight = false. Example: Go, Go, Back,
            // Go raises the event three times (Go, Back, Go), because the second Go finds
            // m_bSensitivityToTappingInTransit still set and only Back clears it.
            m_bTappingToSensitivityInTransit = false;

            if (m_eventTransitionSubScreen != null && m_bSensitivityToTappingInTransit == false)
            {
                EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                TransitionEventArgs transEventArgs = new TransitionEventArgs
                {
                    LeftToRight = false,
                    View = m_touchpadSensitivityTappingView
                };

                eventArgs.Data = transEventArgs;
                m_eventTransitionSubScreen(this, eventArgs);
            }
            m_bSensitivityToTappingInTransit = true;
        }

        /// <summary>
        /// Navigates to buttons.
        /// </summary>
        private void NavigateToButtons()
        {
            // Re-selecting the page already shown does nothing. Otherwise Cancel runs first, while
            // m_wCurrentPageView still names the page being left, so that page's unsaved edits are
            // reloaded from Configuration before the switch.
            if (m_wCurrentPageView != WindowTabEnum.ButtonsView)
            {
                this.Cancel();

                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                    // The direction comes from comparing tab indexes: from ScrollZoomView (2) or
                    // GesturesView (3) to ButtonsView (1) gives LeftToRight = true, from
                    // SensitivityView (0) false.
                    TransitionEventArgs transEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = m_currentTabIndex > (int)WindowTabEnum.ButtonsView,
                        View = m_buttonsView
                    };

                    eventArgs.Data = transEventArgs;
                    m_eventTransitionSubScreen(this, eventArgs);
                    m_wCurrentPageView = WindowTabEnum.ButtonsView;
                }

                m_currentTabIndex = (int)WindowTabEnum.ButtonsView;
            }
        }

        /// <summary>
        /// Navigates to gestures.
        /// </summary>
        private void NavigateToGestures()
        {
            // Clears the gesture-to-multi-finger flag so the sub-page can be opened again, then
            // follows the same Cancel-then-transition steps as NavigateToButtons; as the highest
            // index, Gestures is always entered with LeftToRight = false.
            m_bGestureToMultiFingerInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.GesturesView)
            {
                this.Cancel();

                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                    TransitionEventArgs transEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = false,
                        View = m_gesturesView
                    };

                    eventArgs.Data = transEventArgs;
                    m_eventTransitionSubScreen(this, eventArgs);
                    m_wCurrentPageView = WindowTabEnum.GesturesView;
                }

                m_currentTabIndex = (int)WindowTabEnum.GesturesView;
            }
        }

        /// <summary>
        /// Navigates to multi finger gestures.
        /// </summary>
        private void NavigateToMultiFingerGestures()
        {
            // Forward hop to the multi-finger sub-page, guarded like GoToTappingSettings: it
            // clears the back flag and fires only if this hop has not already been made since the
            // last back step.
            m_bMultiFingerToGestureInTransit = false;
            if (m_eventTransitionSubScreen != null && m_bGestureToMultiFingerInTransit == false)
            {
                EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                TransitionEventArgs transEventArgs = new TransitionEventArgs
                {
                    LeftToRight = false,
                    View = m_multiFingerTouchGesturesView
                };

                eventArgs.Data = transEventArgs;
                m_eventTransitionSubScreen(this, eventArgs);
            }
            m_bGestureToMultiFingerInTransit = true;
        }

        /// <summary>
        /// Navigates to scroll and zoom.
        /// </summary>
        private void NavigateToScrollAndZoom()
        {
            // Index 2 sits between the others: coming from GesturesView (3) gives LeftToRight =
            // true, from SensitivityView (0) or ButtonsView (1) false.
            if (m_wCurrentPageView != WindowTabEnum.ScrollZoomView)
            {
                this.Cancel();

                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                    TransitionEventArgs transEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = m_currentTabIndex > (int)WindowTabEnum.ScrollZoomView,
                        View = m_scrollAndZoomView
                    };

                    eventArgs.Data = transEventArgs;
                    m_eventTransitionSubScreen(this, eventArgs);
                    m_wCurrentPageView = WindowTabEnum.ScrollZoomView;
                }

                m_currentTabIndex = (int)WindowTabEnum.ScrollZoomView;
            }
        }

        /// <summary>
        /// Navigates to sensitivity.
        /// </summary>
        private void NavigateToSensitivity()
        {
            // Clears the sensitivity-to-tapping flag so the tapping sub-page can be entered again
            // after returning by tab; Sensitivity has the lowest index, so the direction is always
            // LeftToRight = true.
            m_bSensitivityToTappingInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.SensitivityView)
            {
                this.Cancel();

                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> eventArgs = new EventArgs<TransitionEventArgs>();

                    TransitionEventArgs transEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = true,
                        View = m_touchpadSensitivitySettingsView
                    };

                    eventArgs.Data = transEventArgs;
                    m_eventTransitionSubScreen(this, eventArgs);
                    m_wCurrentPageView = WindowTabEnum.SensitivityView;
                }

                m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        private void Save()
        {
            // Only the object for the page currently shown is written; edits on other pages were
            // already discarded by Cancel when navigation left them.
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    // When the touchpad on/off state differs from Configuration's current value,
                    // the buttons are set to match and saved first, with bDisabledByTouchpad
                    // recording that the touchpad caused the change; IsTouchpadOn's setter reads
                    // that marker later to turn the buttons back on.
                    if (m_touchpadSensitivity.bTouchpadEnable !=
                        Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
                    {
                        m_touchpadButton.bButtonsEnabled = m_touchpadSensitivity.bTouchpadEnable;
                        if (m_touchpadButton.bButtonsEnabled == false)
                        {
                            m_touchpadButton.bDisabledByTouchpad = true;
                        }
                        else
                        {
                            m_touchpadButton.bDisabledByTouchpad = false;
                        }                       
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        // Notifies bindings of the new button state; the field itself already
                        // holds it.
                        IsButtonsOn = m_touchpadButton.bButtonsEnabled;
                    }

                    Configuration.Instance.SaveTouchpadSettings(m_touchpadSensitivity);
                    // Marking pointer speed and touch pressure as saved makes later sensitivity
                    // refreshes skip those two sliders until they are edited again or Default
                    // runs.
                    m_bIsSensitivitySaved = true;
                    m_bIsPointerSpeedSaved = true;
                    m_bIsTouchPressureSaved = true;
                    break;
                case WindowTabEnum.ButtonsView:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                    m_bIsButtonsSaved = true;

                    // When Default was pressed while a custom Run item was present (count above
                    // zero), that trailing item is removed now; the counter restarts at zero in
                    // either case, and the same applies to the middle and right lists below.
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        if (m_iLeftButtonChangedRunRefCount > 0)
                        {
                            ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                        }
                        m_iLeftButtonChangedRunRefCount = 0;
                    }

                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        if (m_iMiddleButtonChangedRunRefCount > 0)
                        {
                            ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                        }

                        m_iMiddleButtonChangedRunRefCount = 0;
                    }

                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        if (m_iRightButtonChangedRunRefCount > 0)
                        {
                            ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                        }

                        m_iRightButtonChangedRunRefCount = 0;
                    }
                    break;
                case WindowTabEnum.ScrollZoomView:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadScrollAndZoom);
                    m_bIsScrollZoomSaved = true;
                    break;
                case WindowTabEnum.GesturesView:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadGestureSettings);
                    m_bIsGestureSaved = true;

                    // Same rule for the quick-launch list: a positive Default count removes the
                    // trailing custom item, and the count is reset.
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        if (m_iMultiFingerGestureQuickLaunchRunRefCount > 0)
                        {
                            LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                        }

                        m_iMultiFingerGestureQuickLaunchRunRefCount = 0;
                    }
                    break;
            }

            // Every page ends with Save and Cancel disabled and Default enabled; clearing
            // IsSaveEnabled does not touch the saved markers.
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        private void Cancel()
        {
            // Reloads the current page from Configuration only if it was edited since its last
            // save, then disables Save and Cancel; every tab navigation calls this before
            // switching pages.
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    TouchpadSensitivity savedSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
                    if (!m_bIsSensitivitySaved)
                    {
                        RefreshClickpadSensitivity(savedSensitivity);
                    }

                    break;
                case WindowTabEnum.ButtonsView:
                    TouchpadButton savedButtonSetting = Configuration.Instance.GetTouchpadButtonSettings();

                    if (!m_bIsButtonsSaved)
                    {
                        // Arming the three suppressors before the reload keeps the selection
                        // handlers from opening the file dialog if RefreshClickpadButton lands on
                        // the generic Run entry.
                        m_bRightButtonChangedRefCount = true;
                        m_bLeftButtonChangedRefCount = true;
                        m_bMiddleButtonChangedRefCount = true;
                        RefreshClickpadButton(savedButtonSetting);
                    }

                    // The Default counters fall only while a custom item is still in the list and
                    // never go below zero.
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        if (m_iLeftButtonChangedRunRefCount > 0)
                        {
                            m_iLeftButtonChangedRunRefCount--;
                        }                        
                    }

                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        if (m_iMiddleButtonChangedRunRefCount > 0)
                        {
                            m_iMiddleButtonChangedRunRefCount--;
                        }
                    }

                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        if (m_iRightButtonChangedRunRefCount > 0)
                        {
                            m_iRightButtonChangedRunRefCount--;
                        }
                    }

                    break;
                case WindowTabEnum.ScrollZoomView:
                    TouchpadScrollAndZoom savedScrollZoom = Configuration.Instance.GetTouchpadScrollAndZoom();
                    if (!m_bIsScrollZoomSaved)
                    {
                        RefreshClickpadScrollAndZoom(savedScrollZoom);
                    }
                    break;
                case WindowTabEnum.GesturesView:
                    TouchpadGestureSettings savedGestureSetting = Configuration.Instance.GetTouchpadGestureSettings();

                    if (!m_bIsGestureSaved)
                    {
                        // Armed for the same reason as the button suppressors, before the gestures
                        // reload can land on the generic Run entry.
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                        RefreshClickpadGestureSettings(savedGestureSetting);
                    }

                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        if (m_iMultiFingerGestureQuickLaunchRunRefCount > 0)
                        {
                            m_iMultiFingerGestureQuickLaunchRunRefCount--;
                        }                       
                    }

                    break;
            }

            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Default this instance.
        /// </summary>
        private void Default()
        {
            // Loads Configuration's defaults into the current page through the same Refresh
            // methods that Cancel uses but saves nothing; Save and Cancel are not set here and are
            // left to the change handlers registered for the properties the refresh writes.
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    TouchpadSensitivity defaultSetting = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
                    
                    // Clearing these lets RefreshClickpadSensitivity move the pointer speed and
                    // touch pressure sliders to their defaults even after a save.
                    m_bIsPointerSpeedSaved = false;
                    m_bIsTouchPressureSaved = false;
                    RefreshClickpadSensitivity(defaultSetting);
                    break;
                case WindowTabEnum.ButtonsView:
                    TouchpadButton defaultButton = Configuration.Instance.GetDefaultTouchpadButtonSettings();
 
                    // Suppressors are cleared, so if the default assignment selects the generic
                    // Run entry the file dialog opens.
                    m_bLeftButtonChangedRefCount = false;
                    m_bRightButtonChangedRefCount = false;
                    m_bMiddleButtonChangedRefCount = false;

                    RefreshClickpadButton(defaultButton);

                    // Counted only while a custom Run item is present; Save later removes that
                    // item if the count is still positive, and Cancel counts back down.
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        m_iLeftButtonChangedRunRefCount++;
                    }

                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        m_iMiddleButtonChangedRunRefCount++;
                    }

                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        m_iRightButtonChangedRunRefCount++;
                    }
                    break;
                case WindowTabEnum.ScrollZoomView:
                    TouchpadScrollAndZoom defaultScrollAndZoom = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();
                    RefreshClickpadScrollAndZoom(defaultScrollAndZoom);
                    break;
                case WindowTabEnum.GesturesView:
                    TouchpadGestureSettings defaultGesture = Configuration.Instance.GetDefaultTouchpadGestureSettings();

                    RefreshClickpadGestureSettings(defaultGesture);
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        m_iMultiFingerGestureQuickLaunchRunRefCount++;
                    }
                    break;
            }
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Refreshes the clickpad scoll and zoom.
        /// </summary>
        /// <param name="touchpadScrollAndZoom">The touchpad scroll and zoom.</param>
        private void RefreshClickpadScrollAndZoom(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            // The circular/inertial exclusion in the setters makes the order matter: the later
            // inertial write can switch circular scrolling back off, so a source with both flags
            // true does not necessarily end with both true here.
            IsCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
            IsInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            IsScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;

            IsZoomOn = touchpadScrollAndZoom.bZoomOn;

            // Skipped before CreateViews. Otherwise ConvertToSlider here and ConvertFromSlider in
            // the setter cancel out: with range 0–10 and default 4, driver 7 becomes 7.5 and is
            // stored back as 7.
            if (m_scrollAndZoomView != null)
            {
                ScrollSpeed = ConvertToSlider(
                    m_scrollAndZoomView.ScrollSpeedSlider, 
                    touchpadScrollAndZoom.dScrollSpeed, 
                    m_touchpadScrollAndZoom_def.dScrollSpeed);
            }
            
            SelectedScrollZoneSizeItem = 
                ScrollZoneSizeSelections.FirstOrDefault(item => item.Type == touchpadScrollAndZoom.ZoneSize);
            

            // These region sizes and flag words have no bound property, so they are copied
            // straight into the working object and go out with the next Save of this page.
            m_touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight = 
                touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth = 
                touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth;
            m_touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth = 
                touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth;
            m_touchpadScrollAndZoom.iHorizontalScrollRegionHeight = 
                touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iVerticalScrollingFlags = touchpadScrollAndZoom.iVerticalScrollingFlags;
            m_touchpadScrollAndZoom.iSliderZoneConfigFlagsEx = touchpadScrollAndZoom.iSliderZoneConfigFlagsEx;
        }

        /// <summary>
        /// Refreshes the clickpad gestures.
        /// </summary>
        /// <param name="touchpadGesture">The touchpad gesture.</param>
        private void RefreshClickpadGestureSettings(TouchpadGestureSettings touchpadGesture)
        {

            // Bound flags go through their properties so the views update; the direct field copies
            // further down cover fields without a property here.
            IsGesturesOn = touchpadGesture.bGesturesEnabled;
            IsFlickOn = touchpadGesture.bFlickOn;
            Is4FingerSwipeUpOn = touchpadGesture.b4FingerSwipeUp;
            Is4FingerSwipeDownOn = touchpadGesture.b4FingerSwipeDown;
            Is4FingerSwipeLROn = touchpadGesture.b4FingerSwipeLR;

            Is3FingerSwipeUpOn = touchpadGesture.b3FingerSwipeUp;
            Is3FingerSwipeDownOn = touchpadGesture.b3FingerSwipeDown;
            Is3FingerSwipeLROn = touchpadGesture.b3FingerSwipeLR;
            // Only on Windows 10 are the combined flick and tap properties written;
            // Is3FingerFlickForWin10 sets up, down and left/right all to the left/right value, and
            // the direct copies below put up and down back to the source's own values.
            if (Configuration.Instance.IsOsWin10())
            {
                Is3FingerFlickForWin10 = touchpadGesture.b3FingerSwipeLR;
                Is3FingerTapForWin10 = touchpadGesture.b3FingerTap;
                Is4FingerTapForWin10 = touchpadGesture.b4FingerTap;
            }
            IsTopEdgeSwipeOn = touchpadGesture.bTopEdgeSwipeOn;
            IsLeftEdgeSwipeOn = touchpadGesture.bLeftEdgeSwipeOn;
            IsRightEdgeSwipeOn = touchpadGesture.bRightEdgeSwipeOn;

            IsInertialScrollingGesturesOn = touchpadGesture.bInertialPanScrollEnabled;
            IsPanScrollingOn = touchpadGesture.bPanScrollEnabled;
            IsPinchZoomOn = touchpadGesture.bPinchZoomEnabled;
            IsQuickLaunchOn = touchpadGesture.bQuickLaunchOn;
            IsPivotRotationOn = touchpadGesture.bRotateEnabled;

            if (m_gesturesView != null)
            {
                PanScrollSpeed = ConvertToSlider(
                    m_gesturesView.PanScrollSpeedSlider,
                    touchpadGesture.dPanScrollSpeed, 
                    m_touchpadGestureSettings_def.dPanScrollSpeed);
            }

            // The property negates its input, so negating here stores the source's
            // b2FScrollReversed unchanged.
            Is2FScrollReverseOn = !touchpadGesture.b2FScrollReversed;
            
            m_touchpadGestureSettings.i2FHorizontalScrollingFlags = touchpadGesture.i2FHorizontalScrollingFlags;
            m_touchpadGestureSettings.i2FVerticalScrollingFlags = touchpadGesture.i2FVerticalScrollingFlags;
            m_touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            m_touchpadGestureSettings.iDisableGesture = touchpadGesture.iDisableGesture;
            m_touchpadGestureSettings.iPinchFlags = touchpadGesture.iPinchFlags;
            m_touchpadGestureSettings.iTwistConfig = touchpadGesture.iTwistConfig;
            m_touchpadGestureSettings.iMultiFingerPressAssignment = 
                touchpadGesture.iMultiFingerPressAssignment;
            // The exe path must be copied before SetSelectedMultiFingerGestureQuickLaunchItem runs
            // at the end, because that method reads the path from the working settings rather than
            // from its argument.
            m_touchpadGestureSettings.sMultiFingerPressExePathString = 
                touchpadGesture.sMultiFingerPressExePathString;
            m_touchpadGestureSettings.i4FingerHorizontalConfig = touchpadGesture.i4FingerHorizontalConfig;
            m_touchpadGestureSettings.i4FingerVerticalConfig = touchpadGesture.i4FingerVerticalConfig;
            m_touchpadGestureSettings.i3FingerHorizontalConfig = touchpadGesture.i3FingerHorizontalConfig;
            m_touchpadGestureSettings.i3FingerVerticalConfig = touchpadGesture.i3FingerVerticalConfig;
            m_touchpadGestureSettings.i3FingerHorizontalGesture = touchpadGesture.i3FingerHorizontalGesture;
            m_touchpadGestureSettings.b4FingerSwipeUp = touchpadGesture.b4FingerSwipeUp;
            m_touchpadGestureSettings.b4FingerSwipeDown = touchpadGesture.b4FingerSwipeDown;
            m_touchpadGestureSettings.b4FingerSwipeLR = touchpadGesture.b4FingerSwipeLR;
            m_touchpadGestureSettings.b3FingerSwipeUp = touchpadGesture.b3FingerSwipeUp;
            m_touchpadGestureSettings.b3FingerSwipeDown = touchpadGesture.b3FingerSwipeDown;
            m_touchpadGestureSettings.b3FingerSwipeLR = touchpadGesture.b3FingerSwipeLR;
            m_touchpadGestureSettings.b3FingerTap = touchpadGesture.b3FingerTap;
            
            m_touchpadGestureSettings.b4FingerTap = touchpadGesture.b4FingerTap;
            m_touchpadGestureSettings.iMultiFingerGesture = touchpadGesture.iMultiFingerGesture;
            m_touchpadGestureSettings.b2FScrollReversed = touchpadGesture.b2FScrollReversed;

            SetSelectedMultiFingerGestureQuickLaunchItem(touchpadGesture);
        }

        private void SetSelectedMultiFingerGestureQuickLaunchItem(TouchpadGestureSettings touchpadGesture)
        {
            // LastOrDefault prefers a trailing custom Run item (Value 1) over the generic Run
            // entry when the assignment is Run.
            SelectedMultiFingerGestureQuickLaunchItem = 
                m_launchActionSelections.LastOrDefault(item => item.ActionType == 
                    (LaunchActionType)touchpadGesture.iMultiFingerPressAssignment);
 
            // When the assignment is Run and the stored path yields a file name, any old custom
            // item is replaced by one named after that file without its extension, so a path
            // ending in notepad.exe gives the text notepad, and that item is selected; a null or
            // empty path keeps the earlier selection.
            if (touchpadGesture.iMultiFingerPressAssignment == (int)LaunchActionType.Run)
            {
                string fileName = Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                if (fileName != null && (!fileName.Equals("")))
                {
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        // At most one custom item is kept: the trailing one is removed before the
                        // replacement is added, so Count never exceeds the fixed count plus one.
                        LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                    }

                    LaunchActionItem fileItem =
                        new LaunchActionItem
                        {
                            Text = fileName,
                            ActionType = LaunchActionType.Run,
                            Value = 1
                        };
                    LaunchActionSelections.Add(fileItem);
                    SelectedMultiFingerGestureQuickLaunchItem = 
                        LaunchActionSelections[LaunchActionSelections.Count-1];
                }
            }
        }

        /// <summary>
        /// Refreshes the clickpad button.
        /// </summary>
        /// <param name="setting">The setting.</param>
        private void RefreshClickpadButton(TouchpadButton setting)
        {
            // Assignments and exe paths are copied into m_touchpadButton before the three
            // selections, because each lookup reads the working assignment and each Run branch
            // reads the working path.
            IsButtonsOn = setting.bButtonsEnabled;

            if (m_buttonsView != null)
            {
                DoubleClickSpeed = ConvertToSlider(
                    m_buttonsView.DblClickSpeedSlider,
                    setting.dDoubleClickSpeed, 
                    m_touchpadButton_def.dDoubleClickSpeed);
            }

            IsThreeButtonTouchpad = setting.bThreeButtonTouchpad;
            IsTwoFingerClickOn = setting.bTwoFingerClickShortcut;

            m_touchpadButton.sLeftButtonExePath = setting.sLeftButtonExePath;
            m_touchpadButton.sRightButtonExePath = setting.sRightButtonExePath;
            m_touchpadButton.sMiddleButtonExePath = setting.sMiddleButtonExePath;

            m_touchpadButton.iLeftButtonAssignment = setting.iLeftButtonAssignment;
            m_touchpadButton.iRightButtonAssignment = setting.iRightButtonAssignment;
            m_touchpadButton.iMiddleButtonAssignment = setting.iMiddleButtonAssignment;
            m_touchpadButton.iTwoFingerClickActionAssignment = setting.iTwoFingerClickActionAssignment;
            IsDisableNavigationInButtonZoneOn = setting.bDisableNavigationInButtonZoneOn;

            // When the assignment is Run, LastOrDefault matches a trailing custom item before the
            // generic Run entry; if nothing matches, the setter stores null and keeps the
            // assignment.
            SelectedLeftButtonItem =
                ClickActionLeftSelections.LastOrDefault(
                        item => 
                            item.ActionType == (ClickActionType)m_touchpadButton.iLeftButtonAssignment);
            if (setting.iLeftButtonAssignment == (int)ClickActionType.Run)
            {
                string fileName = Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                if (fileName != null && (!fileName.Equals("")))
                {
                    // As in the quick-launch list, one custom item at most: the old one is removed
                    // before the new one is appended and selected.
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                    }

                    ClickActionItem fileItem =
                        new ClickActionItem
                            {
                                Text = fileName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                    ClickActionLeftSelections.Add(fileItem);
                    SelectedLeftButtonItem = 
                        ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                }
            }

            // The middle and right buttons follow the same steps as the left one, each against its
            // own list, path and assignment.
            SelectedMiddleButtonItem =
                ClickActionMiddleSelections.LastOrDefault(
                        item =>
                            item.ActionType == (ClickActionType)m_touchpadButton.iMiddleButtonAssignment);
            if (setting.iMiddleButtonAssignment == (int)ClickActionType.Run)
            {
                string fileName = Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                if (fileName != null && (!fileName.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                    }

                    ClickActionItem fileItem =
                        new ClickActionItem
                            {
                                Text = fileName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                    ClickActionMiddleSelections.Add(fileItem);
                    SelectedMiddleButtonItem = 
                        ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                }
            }

            SelectedRightButtonItem =
                ClickActionRightSelections.LastOrDefault(
                    item =>
                        item.ActionType == (ClickActionType)m_touchpadButton.iRightButtonAssignment);
            if (setting.iRightButtonAssignment == (int)ClickActionType.Run)
            {
                string fileName = Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                if (fileName != null && (!fileName.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                    }

                    ClickActionItem fileItem =
                        new ClickActionItem
                            {
                                Text = fileName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                    ClickActionRightSelections.Add(fileItem);
                    SelectedRightButtonItem = 
                        ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                }
            }
        }

        /// <summary>
        /// Refreshes the clickpad sensitivity.
        /// </summary>
        /// <param name="setting">The setting.</param>
        private void RefreshClickpadSensitivity(TouchpadSensitivity setting)
        {
            // IsTouchpadOn goes first; its setter may save the button settings as a side effect
            // when the value matches the stored one.
            IsTouchpadOn = setting.bTouchpadEnable;

            if (m_touchpadSensitivityTappingView != null)
            {
                TappingSpeed = ConvertToSlider(
                    m_touchpadSensitivityTappingView.TappingSpeedSlider, 
                    setting.dTappingSpeed, 
                    m_touchpadSensitivity_def.dTappingSpeed);
            }

            IsTapToClickOn = setting.bTapToClick;

            if (m_touchpadSensitivitySettingsView != null)
            {
                PalmBlocker = ConvertToSlider(
                    m_touchpadSensitivitySettingsView.PalmBlockerSlider,
                    setting.dTouchGuard,
                    m_touchpadSensitivity_def.dTouchGuard);
            }

            IsPalmBlockerOn = setting.bTouchGuardTurnOn;

            // Pointer speed and touch pressure are skipped while marked saved, and all slider
            // writes are skipped while the views do not yet exist.
            if (!m_bIsPointerSpeedSaved && m_touchpadSensitivitySettingsView != null)
            {
                PointerSpeed = ConvertToSlider(
                    m_touchpadSensitivitySettingsView.PtSpeedSlider,
                    setting.dPointerSpeed, 
                    m_touchpadSensitivity_def.dPointerSpeed);
            }

            if (!m_bIsTouchPressureSaved && m_touchpadSensitivitySettingsView != null)
            {
                TouchPressure = ConvertToSlider(
                    m_touchpadSensitivitySettingsView.TouchPressureSlider, 
                    setting.dTouchPressure,
                    m_touchpadSensitivity_def.dTouchPressure);
            }

            IsTapDragLockOn = setting.bDragLock;

            IsZigzagGestureOn = setting.bZigzagGesture;

            // No bound property exists for these two, so they are copied directly into the working
            // object.
            m_touchpadSensitivity.iGestures = setting.iGestures;
            m_touchpadSensitivity.iPalmDetectConfig = setting.iPalmDetectConfig;
        }

        /// <summary>
        /// Creates the launch action selections.
        /// </summary>
        private void CreateLaunchActionSelections()
        {
            // Fixed quick-launch entries are created in display order; the generic Run item is
            // created without setting Value, while custom items get Value = 1, and the selection
            // handler opens the file picker only for Value 0.
            LaunchActionSelections = new ObservableCollection<LaunchActionItem>();

            LaunchActionItem minimizeAll = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MinimizeAll"),
                ActionType = LaunchActionType.MinimizeAll
            };

            LaunchActionSelections.Add(minimizeAll);

            LaunchActionItem blankScreen = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Blankscreen"),
                ActionType = LaunchActionType.BlankScreen
            };

            // The blank screen entry is left out when Configuration says so, which makes the fixed
            // count five instead of six; MinimizeAll stays at index 0 either way, as the handler's
            // fallback expects.
            if (!Configuration.Instance.IsCPLNoBlankScreen())
            {
                LaunchActionSelections.Add(blankScreen);
            }

            LaunchActionItem lockComputer = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_LockComputer"),
                ActionType = LaunchActionType.LockComputer
            };

            LaunchActionSelections.Add(lockComputer);

            LaunchActionItem defaultWeb = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultWeb"),
                ActionType = LaunchActionType.DefaultWeb
            };

            LaunchActionSelections.Add(defaultWeb);

            LaunchActionItem defaultMail = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultMail"),
                ActionType = LaunchActionType.DefaultMail
            };

            LaunchActionSelections.Add(defaultMail);

            LaunchActionItem otherRun = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = LaunchActionType.Run
            };

            LaunchActionSelections.Add(otherRun);

            // Recorded after the last fixed entry; any item beyond this count is a custom Run
            // item.
            m_iLaunchActionBaseCount = LaunchActionSelections.Count;
        }

        /// <summary>
        /// Creates the views.
        /// </summary>
        private void CreateViews()
        {
            // set the current view to sensitivity view
            m_touchpadSensitivitySettingsView = new ClickpadSensitivitySettingsView { DataContext = this };
            // Every view shares this instance as DataContext; from here on the slider properties
            // convert through the views' slider ranges instead of storing raw values.
            m_touchpadSensitivityTappingView = new ClickpadSensitivityTappingView { DataContext = this };

            m_buttonsView = new ButtonsView { DataContext = this };
            m_scrollAndZoomView = new ScrollAndZoomView { DataContext = this };
            m_gesturesView = new GesturesView { DataContext = this };
            m_multiFingerTouchGesturesView = new MultiFingerTouchGesturesView { DataContext = this };

            // Starting state: sensitivity page shown and recorded as both current page and tab
            // index. The file dialog built below offers .exe, .lnk and all files, and with
            // DereferenceLinks off a chosen shortcut comes back as the .lnk path itself rather
            // than its target.
            IsDefaultEnabled = true;
            CurrentView = m_touchpadSensitivitySettingsView;
            m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            m_wCurrentPageView = WindowTabEnum.SensitivityView;

            // define the openfiledialog
            m_openFileDialog = new OpenFileDialog
            {
                Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*",
                DereferenceLinks = false,
            };
        }

        /// <summary>
        /// Creates the scroll zone size selections.
        /// </summary>
        private void CreateScrollZoneSizeSelections()
        {
            // Three zone sizes, narrow to wide; no custom entries are ever added to this list.
            ScrollZoneSizeSelections = new ObservableCollection<ScrollZoneSizeItem>();

            ScrollZoneSizeItem narrow = new ScrollZoneSizeItem() { Text = Localization.GetLocalizedStringResource("IDS_Narrow"), Type = ScrollZoneSizeType.Narrow };
            ScrollZoneSizeSelections.Add(narrow);

            ScrollZoneSizeItem normal = new ScrollZoneSizeItem() { Text = Localization.GetLocalizedStringResource("IDS_Normal"), Type = ScrollZoneSizeType.Normal };
            ScrollZoneSizeSelections.Add(normal);

            ScrollZoneSizeItem wide = new ScrollZoneSizeItem() { Text = Localization.GetLocalizedStringResource("IDS_Wide"), Type = ScrollZoneSizeType.Wide };
            ScrollZoneSizeSelections.Add(wide);
        }

        /// <summary>
        /// Creates the click action middle selections.
        /// </summary>
        private void CreateClickActionMiddleSelections()
        {
            // Same six entries in the same order as the left and right lists; the catch block in
            // OnSelectedMiddleButtonItemChanged relies on index 2 being MiddleButtonClick.
            ClickActionMiddleSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem singleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionMiddleSelections.Add(singleClick);

            ClickActionItem shortcutMenu = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionMiddleSelections.Add(shortcutMenu);

            ClickActionItem middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionMiddleSelections.Add(middleClick);

            ClickActionItem doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionMiddleSelections.Add(doubleClick);

            ClickActionItem otherClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionMiddleSelections.Add(otherClick);

            ClickActionItem doNothing = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionMiddleSelections.Add(doNothing);
        }

        /// <summary>
        /// Creates the click action right selections.
        /// </summary>
        private void CreateClickActionRightSelections()
        {
            // Index 1 is ShortcutMenu, the entry OnSelectedRightButtonItemChanged falls back to on
            // an exception.
            ClickActionRightSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem singleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionRightSelections.Add(singleClick);

            ClickActionItem shortcutMenu = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionRightSelections.Add(shortcutMenu);

            ClickActionItem middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionRightSelections.Add(middleClick);

            ClickActionItem doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionRightSelections.Add(doubleClick);

            ClickActionItem otherClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionRightSelections.Add(otherClick);

            ClickActionItem doNothing = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionRightSelections.Add(doNothing);
        }

        /// <summary>
        /// Creates the click action left selections.
        /// </summary>
        private void CreateClickActionLeftSelections()
        {
            // Index 0 is Click, the left button's fallback; the count taken at the end becomes the
            // fixed count for all three lists.
            ClickActionLeftSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem singleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionLeftSelections.Add(singleClick);

            ClickActionItem shortcutMenu = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionLeftSelections.Add(shortcutMenu);

            ClickActionItem middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionLeftSelections.Add(middleClick);

            ClickActionItem doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionLeftSelections.Add(doubleClick);

            ClickActionItem otherClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionLeftSelections.Add(otherClick);

            ClickActionItem doNothing = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionLeftSelections.Add(doNothing);
            m_iClickActionBaseCount = ClickActionLeftSelections.Count;
        }

        /// <summary>
        /// Converts from slider.
        /// </summary>
        /// <param name="TargetSlider">The target slider.</param>
        /// <param name="dSliderValue">The d slider value.</param>
        /// <param name="dDefValue">The d def value.</param>
        /// <returns></returns>
        private double ConvertFromSlider(Slider TargetSlider, 
                                         double dSliderValue, 
                                         double dDefValue)
        {
            // Inverse of ConvertToSlider: positions above the midpoint map linearly onto
            // default..max and positions below onto min..default. Range 0–10, default 4: slider
            // 7.5 gives (7.5 − 5) × (10 − 4) / 5 + 4 = 7, slider 2.5 gives 2.5 × 4 / 5 = 2, slider
            // 5 gives 4. Driver values are taken to share the slider's min and max.
            double dSliderMax = 0;
            double dSliderMin = 0;
            double dSliderMid = 0;
            double dDiffSlider = 0;

            if (TargetSlider != null)
            {
                dSliderMax = TargetSlider.Maximum;
                dSliderMin = TargetSlider.Minimum;
                dSliderMid = (dSliderMax + dSliderMin) / 2;
                dDiffSlider = (dSliderMax - dSliderMin) / 2;

                
                // A zero-width slider has a single position, so its maximum is returned and the
                // divisions below are never reached.
                if (dDiffSlider == 0)
                {
                    return dSliderMax;
                }

                // With the default at an end of the range there is no midpoint split, so slider
                // and driver values are treated as the same number.
                if (dDefValue == dSliderMax || (dDefValue == dSliderMin))
                {
                    return dSliderValue;
                }

                if (dSliderValue > dSliderMid)
                {
                    return (dSliderValue - dSliderMid) * (dSliderMax - dDefValue) / dDiffSlider + dDefValue;
                }

                if (dSliderValue < dSliderMid)
                {
                    return (dSliderValue - dSliderMin) * (dDefValue - dSliderMin) / dDiffSlider + dSliderMin;
                }

                return dDefValue;
            }

            // Without a slider the default is returned, whatever position was passed.
            return dDefValue;
        }

        /// <summary>
        /// Converts to slider.
        /// </summary>
        /// <param name="TargetSlider">The target slider.</param>
        /// <param name="dDriverValue">The d driver value.</param>
        /// <param name="dDefValue">The d def value.</param>
        /// <returns></returns>
        private double ConvertToSlider(Slider TargetSlider,
                                       double dDriverValue,
                                       double dDefValue)
        {
            // Maps a driver value onto the slider so the default lands exactly on the midpoint:
            // values above the default spread over the upper half and values below over the lower
            // half. Range 0–10, default 4: driver 7 gives (7 − 4) × 5 / 6 + 5 = 7.5, driver 2
            // gives 2 × 5 / 4 = 2.5.
            double dSliderMax = 0;
            double dSliderMin = 0;
            double dSliderMid = 0;
            double dDiffSlider = 0;

            if (TargetSlider != null)
            {
                dSliderMax = TargetSlider.Maximum;
                dSliderMin = TargetSlider.Minimum;
                dSliderMid = (dSliderMax + dSliderMin) / 2;
                dDiffSlider = (dSliderMax - dSliderMin) / 2;

                // Default at an end of the range: the driver value is returned unchanged, matching
                // ConvertFromSlider.
                if (dDefValue == dSliderMax || (dDefValue == dSliderMin))
                {
                    return dDriverValue;
                }

                if (dDriverValue > dDefValue)
                {
                    return (dDriverValue - dDefValue) * dDiffSlider / (dSliderMax - dDefValue) + dSliderMid;
                }

                if (dDriverValue < dDefValue)
                {
                    return (dDriverValue - dSliderMin) * dDiffSlider / (dDefValue - dSliderMin) + dSliderMin;
                }

                // A driver value equal to the default sits at the midpoint, 5 in the example
                // above.
                return dSliderMid;
            }
            
            // Without a slider the default value is returned, not the driver value.
            return dDefValue;
        }
        #endregion

        #region register handle for some properties.
        
        /// <summary>
        /// Attaches change callbacks by property name and hooks SelectionChanged on the combo boxes
        /// that can hold custom Run items; it dereferences m_buttonsView and
        /// m_multiFingerTouchGesturesView, so it must run after CreateViews.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            // One handler object serves every registration; most properties go to OnValueChanged,
            // while touchpad and button on/off, pointer speed, touch pressure and the Run-capable
            // selections get dedicated callbacks.
            PropertyChangedHandler handler = new PropertyChangedHandler(this);

            //Sensitivity page
            RegisterHandle<double>(handler, "TappingSpeed", OnValueChanged);
            RegisterHandle<double>(handler, "PointerSpeed", OnPointerSpeedValueChanged);
            RegisterHandle<double>(handler, "TouchPressure", OnTouchPressureValueChanged);
            RegisterHandle<double>(handler, "PalmBlocker", OnValueChanged);


            RegisterHandle<bool>(handler, "IsPalmBlockerOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTapDragLockOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTapToClickOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTouchpadOn", this.OnTouchpadOnChanged);

            //Buttons page
            RegisterHandle<ClickActionItem>(handler, "SelectedLeftButtonItem", OnSelectedLeftButtonItemChanged);
            RegisterHandle<ClickActionItem>(handler, "SelectedRightButtonItem", OnSelectedRightButtonItemChanged);
            RegisterHandle<ClickActionItem>(handler, "SelectedMiddleButtonItem", OnSelectedMiddleButtonItemChanged);

            RegisterHandle<bool>(handler, "IsButtonsOn", OnTouchpadButtonOnChanged);
            RegisterHandle<double>(handler, "DoubleClickSpeed", OnValueChanged);

            // Scroll zoom page
            RegisterHandle<bool>(handler, "IsScrollAndZoomOn", OnValueChanged);
            RegisterHandle<ScrollZoneSizeItem>(handler, "SelectedScrollZoneSizeItem", OnValueChanged);
            RegisterHandle<bool>(handler, "IsInertialScrollingScrollZoomOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsCircularScrollingOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsZoomOn", OnValueChanged);
            RegisterHandle<double>(handler, "ScrollSpeed", OnValueChanged);
            RegisterHandle<double>(handler, "PanScrollSpeed", OnValueChanged);

            //Gestures Page
            RegisterHandle<bool>(handler, "IsGesturesOn", OnValueChanged);

            RegisterHandle<bool>(handler, "IsPanScrollingOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsInertialScrollingGesturesOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsPinchZoomOn", OnValueChanged);
            
            RegisterHandle<LaunchActionItem>(handler, "SelectedMultiFingerGestureQuickLaunchItem", OnSelectedMultiFingerGestureQuickLaunchItemChanged);
            RegisterHandle<bool>(handler, "IsQuickLaunchOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsFlickOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeUpOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeDownOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeLROn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsPivotRotationOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTwoFingerClickOn", OnValueChanged);

            RegisterHandle<bool>(handler, "Is2FScrollReverseOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerSwipeUpOn", OnValueChanged);

            RegisterHandle<bool>(handler, "Is3FingerSwipeDownOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerSwipeLROn", OnValueChanged);

            RegisterHandle<bool>(handler, "Is3FingerFlickForWin10", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerTapForWin10", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerTapForWin10", OnValueChanged);

            RegisterHandle<bool>(handler, "IsTopEdgeSwipeOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsLeftEdgeSwipeOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsRightEdgeSwipeOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsDisableNavigationInButtonZoneOn", OnValueChanged);

            // gesture

            RegisterHandle<bool>(handler, "IsZigzagGestureOn", OnValueChanged);


            // The middle button and quick-launch combo boxes share OnSelectedComboBoxItemChanged,
            // while left and right each have their own handler.
            if (m_buttonsView.LeftButtonItemComboBox != null)
            {
                m_buttonsView.LeftButtonItemComboBox.SelectionChanged += OnSelectedLButtonComboBoxItemChanged;
            }
            if (m_buttonsView.RightButtonItemComboBox != null)
            {
                m_buttonsView.RightButtonItemComboBox.SelectionChanged += OnSelectedRButtonComboBoxItemChanged;                          
            }
            if (m_buttonsView.MiddleButtonItemComboBox != null)
            {
                m_buttonsView.MiddleButtonItemComboBox.SelectionChanged += OnSelectedComboBoxItemChanged;
            }
            if (m_multiFingerTouchGesturesView.QuickLaunchComboBox != null)
            {
                m_multiFingerTouchGesturesView.QuickLaunchComboBox.SelectionChanged += OnSelectedComboBoxItemChanged;
            }
        }


        /// <summary>
        /// Runs when the left combo box selection changes; when a dismissed file dialog has flagged
        /// the left list, it re-selects everything from m_touchpadButton, whose left assignment is
        /// now Click, and stops. Otherwise it can also complete a pending quick-launch refresh.
        /// </summary>
        private void OnSelectedLButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bLButtonItemsUpdated == true)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bLButtonItemsUpdated = false;
                return;
            }

            if (m_bQuickLaunchItemsUpdated == true)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            } 
        }

        /// <summary>
        /// Right-button counterpart: a pending m_bRButtonItemsUpdated triggers the button refresh
        /// first, otherwise a pending quick-launch refresh is completed.
        /// </summary>
        private void OnSelectedRButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bRButtonItemsUpdated == true)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bRButtonItemsUpdated = false;
                return;
            }

            if (m_bQuickLaunchItemsUpdated == true)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }

        /// <summary>
        /// Shared by the middle button and quick-launch combo boxes; it checks the middle button
        /// flag first and then the quick-launch flag, so a change in either combo box can complete
        /// a refresh flagged for the other.
        /// </summary>
        private void OnSelectedComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bButtonItemsUpdated == true)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bButtonItemsUpdated = false;
                return;
            }

            if (m_bQuickLaunchItemsUpdated == true)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }

        /// <summary>
        /// Builds the same () =&gt; this.&lt;propertyName&gt; expression as RaisePropertyChanged
        /// and registers it; T must be the property's exact type or Expression.Lambda throws at
        /// registration.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, 
                                       string propertyName,
                                       Action<object> action)
        {
            Expression<Func<T>> propertyExpression = System.Linq.Expressions.Expression.Lambda<Func<T>>(
                System.Linq.Expressions.Expression.Property(System.Linq.Expressions.Expression.Constant(this, typeof(ClickpadViewModelWin8)), propertyName));
            handler.RegisterHandler<T>(propertyExpression, action);
        }
                
        /// <summary>
        /// Every registered change enables all three buttons; setting IsSaveEnabled to true also
        /// marks the current page as unsaved.
        /// </summary>
        private void OnValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Save and Cancel turn on only when the button state differs from Configuration's current
        /// value; returning to the stored value does not enable them, nor does it disable them once
        /// enabled.
        /// </summary>
        private void OnTouchpadButtonOnChanged(object obj)
        {
            if (m_touchpadButton.bButtonsEnabled != Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled)
            {
                IsSaveEnabled = true;
                IsCancelEnabled = true;
            }

            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Same comparison for the touchpad on/off state against Configuration's current
        /// sensitivity settings.
        /// </summary>
        private void OnTouchpadOnChanged(object obj)
        {
            if (m_touchpadSensitivity.bTouchpadEnable != Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
            {
                IsSaveEnabled = true;
                IsCancelEnabled = true;
            }

            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Clearing the marker lets the next Cancel or refresh move the pointer speed slider again.
        /// </summary>
        private void OnPointerSpeedValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsPointerSpeedSaved = false; //Use save click to influence the value of PointerSpeedSlider.Value.
        }

        /// <summary>
        /// Same as for pointer speed, for the touch pressure slider.
        /// </summary>
        private void OnTouchPressureValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsTouchPressureSaved = false; //Use save click to influence the value of TouchPressureSlider.Value.
        }

        /// <summary>
        /// Only the generic Run entry (Value 0) opens the picker; any other non-null selection,
        /// including a custom Run item, just enables Save, Cancel and Default. A null selection
        /// does nothing.
        /// </summary>
        private void OnSelectedLeftButtonItemChanged(object obj)
        {
            if (SelectedLeftButtonItem != null)
            {
                if (SelectedLeftButtonItem.ActionType == ClickActionType.Run && SelectedLeftButtonItem.Value == 0)
                {
                    // Armed by Cancel before a reload and consumed here, so the reload's landing
                    // on the generic Run entry neither prompts nor enables Save.
                    if (m_bLeftButtonChangedRefCount)
                    {
                        m_bLeftButtonChangedRefCount = false;
                        return;
                    }

                    try
                    {
                        string strDir;
                        string strFile;
                        
                        // The dialog is primed with the current file only when it still exists;
                        // otherwise both fields start empty.
                        if (File.Exists(m_touchpadButton.sLeftButtonExePath))
                        {
                            strDir = Path.GetDirectoryName(m_touchpadButton.sLeftButtonExePath);
                            strFile = Path.GetFileName(m_touchpadButton.sLeftButtonExePath);
                        }
                        else
                        {
                            strDir = string.Empty;
                            strFile = string.Empty;
                        }
                        
                        m_openFileDialog.FileName = strFile;
                        m_openFileDialog.InitialDirectory = strDir;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            // On OK the path is stored, any previous custom item is replaced by
                            // one named after the new file, and it is selected; that raises
                            // SelectedLeftButtonItem again, and since the new item has Value 1 the
                            // second pass skips the picker.
                            m_touchpadButton.sLeftButtonExePath = m_openFileDialog.FileName;
                            String filename = Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            m_bLeftButtonChangedRefCount = true;
                            ClickActionItem filename_item = new ClickActionItem
                            {
                                Text = filename,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionLeftSelections.Add(filename_item);
                            SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count-1];
                        }
                        else
                        {
                            // On dismissal the custom item and path are cleared, the assignment
                            // falls back to Click and m_bLButtonItemsUpdated asks the combo box
                            // handler to re-select from the working settings, because
                            // SelectedLeftButtonItem still points at the generic Run entry here.
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;
                                m_touchpadButton.sLeftButtonExePath = "";
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            m_bLButtonItemsUpdated = true;
                            m_touchpadButton.iLeftButtonAssignment = (int)ClickActionType.Click;
                            m_bLeftButtonChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the file checks or the dialog clears the path and
                        // selects index 0, Click.
                        m_touchpadButton.sLeftButtonExePath = string.Empty;
                        SelectedLeftButtonItem = ClickActionLeftSelections[0];
                    }
                }
                // Cleared on every non-null pass, so a suppression set while items were swapped
                // does not carry over to a later selection.
                m_bLeftButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Same flow as the left button against the middle list: a dismissed dialog falls back to
        /// MiddleButtonClick and sets m_bButtonItemsUpdated, and an exception selects index 2.
        /// </summary>
        private void OnSelectedMiddleButtonItemChanged(object obj)
        {
            if (SelectedMiddleButtonItem != null)
            {
                if (SelectedMiddleButtonItem.ActionType == ClickActionType.Run && SelectedMiddleButtonItem.Value == 0)
                {
                    if (m_bMiddleButtonChangedRefCount)
                    {
                        m_bMiddleButtonChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string strDir;
                        string strFile;

                        if (File.Exists(m_touchpadButton.sMiddleButtonExePath))
                        {
                            strDir = Path.GetDirectoryName(m_touchpadButton.sMiddleButtonExePath);
                            strFile = Path.GetFileName(m_touchpadButton.sMiddleButtonExePath);
                        }
                        else
                        {
                            strDir = string.Empty;
                            strFile = string.Empty;
                        }

                        m_openFileDialog.FileName = strFile;
                        m_openFileDialog.InitialDirectory = strDir;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadButton.sMiddleButtonExePath = m_openFileDialog.FileName;
                            String filename = Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                m_bMiddleButtonChangedRefCount = true;
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            m_bMiddleButtonChangedRefCount = true;
                            ClickActionItem filename_item = new ClickActionItem
                            {
                                Text = filename,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionMiddleSelections.Add(filename_item);
                            SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                        }
                        else
                        {
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                m_bMiddleButtonChangedRefCount = true;
                                m_touchpadButton.sMiddleButtonExePath = "";
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            m_bButtonItemsUpdated = true;
                            m_touchpadButton.iMiddleButtonAssignment = (int)ClickActionType.MiddleButtonClick;
                            m_bMiddleButtonChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        m_touchpadButton.sMiddleButtonExePath = string.Empty;
                        SelectedMiddleButtonItem = ClickActionMiddleSelections[2]; //MiddleButtonClick
                    }
                }
                m_bMiddleButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Same picker flow for the multi-finger press action: dismissal falls back to MinimizeAll
        /// and sets m_bQuickLaunchItemsUpdated, which any of the three combo box handlers acts on,
        /// and an exception selects index 0, MinimizeAll.
        /// </summary>
        private void OnSelectedMultiFingerGestureQuickLaunchItemChanged(object obj)
        {
            if (SelectedMultiFingerGestureQuickLaunchItem != null)
            {

                if (SelectedMultiFingerGestureQuickLaunchItem.ActionType == LaunchActionType.Run && SelectedMultiFingerGestureQuickLaunchItem.Value == 0)
                {

                    if (m_bMultiFingerGestureQuickLaunchChangedRefCount)
                    {
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string strDir;
                        string strFile;

                        if (File.Exists(m_touchpadGestureSettings.sMultiFingerPressExePathString))
                        {
                            strDir = Path.GetDirectoryName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            strFile = Path.GetFileName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                        }
                        else
                        {
                            strDir = string.Empty;
                            strFile = string.Empty;
                        }

                        m_openFileDialog.FileName = strFile;
                        m_openFileDialog.InitialDirectory = strDir;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadGestureSettings.sMultiFingerPressExePathString = m_openFileDialog.FileName;
                            String filename = Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);

                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                            LaunchActionItem filename_item = new LaunchActionItem
                            {
                                Text = filename,
                                ActionType = LaunchActionType.Run,
                                Value = 1
                            };
                            LaunchActionSelections.Add(filename_item);
                            SelectedMultiFingerGestureQuickLaunchItem = LaunchActionSelections[LaunchActionSelections.Count - 1];
                        }
                        else
                        {
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                m_touchpadGestureSettings.sMultiFingerPressExePathString = "";
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }
                            m_bQuickLaunchItemsUpdated = true;
                            m_touchpadGestureSettings.iMultiFingerPressAssignment = (int)LaunchActionType.MinimizeAll;
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        m_touchpadGestureSettings.sMultiFingerPressExePathString = string.Empty;
                        SelectedMultiFingerGestureQuickLaunchItem = LaunchActionSelections[0];
                    }
                }
                m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Right-button variant: dismissal falls back to ShortcutMenu and sets
        /// m_bRButtonItemsUpdated, and an exception selects index 1, ShortcutMenu.
        /// </summary>
        private void OnSelectedRightButtonItemChanged(object obj)
        {
            if (SelectedRightButtonItem != null)
            {
                if (SelectedRightButtonItem.ActionType == ClickActionType.Run && SelectedRightButtonItem.Value == 0)
                {
                    if (m_bRightButtonChangedRefCount)
                    {
                        m_bRightButtonChangedRefCount = false;
                        return;
                    }

                    try
                    {
                        string strDir;
                        string strFile;

                        if (File.Exists(m_touchpadButton.sRightButtonExePath))
                        {
                            strDir = Path.GetDirectoryName(m_touchpadButton.sRightButtonExePath);
                            strFile = Path.GetFileName(m_touchpadButton.sRightButtonExePath);
                        }
                        else
                        {
                            strDir = string.Empty;
                            strFile = string.Empty;
                        }

                        m_openFileDialog.FileName = strFile;
                        m_openFileDialog.InitialDirectory = strDir;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadButton.sRightButtonExePath = m_openFileDialog.FileName;
                            String filename = Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                m_bRightButtonChangedRefCount = true;
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            m_bRightButtonChangedRefCount = true;
                            ClickActionItem filename_item = new ClickActionItem
                            {
                                Text = filename,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionRightSelections.Add(filename_item);
                            SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                        }
                        else
                        {
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                m_bRightButtonChangedRefCount = true;
                                m_touchpadButton.sRightButtonExePath = "";
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            m_bRButtonItemsUpdated = true;
                            m_touchpadButton.iRightButtonAssignment = (int)ClickActionType.ShortcutMenu;
                            m_bRightButtonChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        m_touchpadButton.sRightButtonExePath = string.Empty;
                        SelectedRightButtonItem = ClickActionRightSelections[1];
                    }
                }
                m_bRightButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }
        
        #endregion

        #region Important public property defined, in Load save and set default

        /// <summary>
        /// Reads current and default settings for all four pages, then pushes the current ones
        /// through the Refresh methods. Sensitivity is refreshed last; its IsTouchpadOn write may
        /// turn the already loaded buttons off and save them when the touchpad is stored as
        /// disabled, so loading can write to Configuration.
        /// </summary>
        private void LoadConfigurations()
        {
            m_touchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
            m_touchpadButton = Configuration.Instance.GetTouchpadButtonSettings();
            m_touchpadGestureSettings = Configuration.Instance.GetTouchpadGestureSettings();
            m_touchpadScrollAndZoom = Configuration.Instance.GetTouchpadScrollAndZoom();

            // The defaults are needed by the slider conversions; on this first pass the views do
            // not exist yet, so the slider branches in the Refresh methods are skipped.
            m_touchpadSensitivity_def = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
            m_touchpadButton_def = Configuration.Instance.GetDefaultTouchpadButtonSettings();
            m_touchpadGestureSettings_def = Configuration.Instance.GetDefaultTouchpadGestureSettings();
            m_touchpadScrollAndZoom_def = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();


            RefreshClickpadGestureSettings(m_touchpadGestureSettings);
            RefreshClickpadButton(m_touchpadButton);
            RefreshClickpadScrollAndZoom(m_touchpadScrollAndZoom);
            RefreshClickpadSensitivity(m_touchpadSensitivity);
        }
        #endregion
    }
}
