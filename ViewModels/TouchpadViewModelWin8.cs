/*
 * Runs a tabbed touchpad settings screen. It loads the current and default settings through
 * Configuration.Instance, exposes them as bindable properties to six views it creates with itself
 * as DataContext, and writes one settings group back when Save runs. m_wCurrentPageView picks
 * which of the four groups Save, Cancel and Default act on. Tab navigation cancels the current
 * page's unsaved edits before raising TransitionSubScreen with the next view. Button and
 * quick-launch choices can add one extra program entry through a file dialog, with flags guarding
 * against re-entrant selection changes.
 */
namespace Welberex.ElroLio.ViewModels
{
    using Welberex.ElroLio.Library.Commands;
    using Welberex.ElroLio.Library.Domain;
    using Welberex.ElroLio.Library.ViewModels;
    using Welberex.ElroLio.Models;
    using Welberex.ElroLio.SystemAccess;
    using Welberex.ElroLio.Views.TouchpadViewsWin8;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Every property setter writes straight into one of four live settings objects. Those objects
    /// hold the unsaved edits until Save passes them to Configuration.Instance or Cancel overwrites
    /// them from freshly read settings. The constructor's call order matters because later steps
    /// read what earlier ones built.
    /// </summary>
    public class TouchpadViewModelWin8 : ViewModel
    {
        /// <summary>
        /// Created by CreateViews, which runs after LoadConfigurations. Until then these are null,
        /// and the slider-backed properties fall back to raw driver values instead of converting
        /// through a slider.
        /// </summary>
        private ButtonsView m_buttonsView;

        private GesturesView m_gesturesView;

        private MultiFingerTouchGesturesView m_multiFingerTouchGesturesView;
        
        private ScrollAndZoomView m_scrollAndZoomView;

        private ClickpadSensitivitySettingsView m_touchpadSensitivitySettingsView;

        private ClickpadSensitivityTappingView m_touchpadSensitivityTappingView;

        /// <summary>
        /// Page whose settings group Save, Cancel, Default and IsSaveEnabled act on. The tapping
        /// and multi-finger sub-screens never change it, so they act as part of the Sensitivity and
        /// Gestures pages.
        /// </summary>
        private WindowTabEnum m_wCurrentPageView = WindowTabEnum.SensitivityView;

        /// <summary>
        /// Numeric WindowTabEnum value of the last tab navigated to, compared with a target tab's
        /// value to pick the slide direction. Unlike m_wCurrentPageView, it is updated even when no
        /// TransitionSubScreen handler is attached.
        /// </summary>
        private int m_currentTabIndex;

        /// <summary>
        /// Live working copies that the bound properties edit. Save passes them to
        /// Configuration.Instance, and the Refresh methods overwrite their fields from stored or
        /// default settings.
        /// </summary>
        private TouchpadSensitivity m_touchpadSensitivity;

        private TouchpadButton m_touchpadButton;

        private TouchpadGestureSettings m_touchpadGestureSettings;
        
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom;

        /// <summary>
        /// Defaults read once in LoadConfigurations. Their speed and touch-guard values are the
        /// driver values that ConvertToSlider places at each slider's midpoint, and
        /// RefreshClickpad* keeps using these copies even after Default loads fresh ones.
        /// </summary>
        private TouchpadSensitivity m_touchpadSensitivity_def;

        private TouchpadButton m_touchpadButton_def;

        private TouchpadGestureSettings m_touchpadGestureSettings_def;

        private TouchpadScrollAndZoom m_touchpadScrollAndZoom_def;

        /// <summary>
        /// Backing fields for IsSaveEnabled, IsCancelEnabled and IsDefaultEnabled. The change
        /// handlers set all three true, Save and Cancel turn the first two off, and Default is
        /// switched on again after every command.
        /// </summary>
        private bool m_bSaveEnabled;
        private bool m_bCancelEnabled;
        private bool m_bDefaultEnabled;
        
        /// <summary>
        /// Set by the property-change selection handlers when the file dialog is cancelled. The
        /// combo box SelectionChanged handlers test them, re-run RefreshClickpadButton or
        /// RefreshClickpadGestureSettings so the selection moves to the item matching the fallback
        /// assignment, then clear them.
        /// </summary>
        private bool m_bButtonItemsUpdated;
        private bool m_bLButtonItemsUpdated;
        private bool m_bRButtonItemsUpdated;
        private bool m_bMButtonItemsUpdated;
        private bool m_bQuickLaunchItemsUpdated;

        /// <summary>
        /// Per-page saved flags. Save sets its page's flag, IsSaveEnabled = true clears the current
        /// page's flag, and Cancel reloads a page from storage only while its flag is false.
        /// </summary>
        private bool m_bIsSensitivitySaved = false;
        private bool m_bIsButtonsSaved = false;
        private bool m_bIsScrollZoomSaved = false;
        private bool m_bIsGestureSaved = false;

        /// <summary>
        /// Keep RefreshClickpadSensitivity from moving the pointer-speed and touch-pressure sliders
        /// after a sensitivity Save. A change to either slider, or Default on the sensitivity page,
        /// clears them again.
        /// </summary>
        private bool m_bIsPointerSpeedSaved;
        private bool m_bIsTouchPressureSaved;

        /// <summary>
        /// Command backing fields, each created on first read of its public property and then
        /// reused.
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
        /// Backing delegate of the TransitionSubScreen event. The navigation methods read it
        /// directly to raise the event and skip raising when it is null.
        /// </summary>
        private EventHandler<EventArgs<TransitionEventArgs>> m_eventTransitionSubScreen;
        /// <summary>
        /// Choice lists bound by the views. The click-action and launch lists may carry one extra
        /// program entry after their base items.
        /// </summary>
        private ObservableCollection<ScrollZoneSizeItem> m_oScrollZoneSizeSelections;
        private ObservableCollection<LaunchActionItem> m_launchActionSelections;

        /// <summary>
        /// Item count right after a list is built: six for each click-action list, taken from the
        /// left list. A list longer than this holds exactly one extra program entry, always last,
        /// because every add path first removes the last item when the list is already longer.
        /// </summary>
        private int m_iClickActionBaseCount = 0;
        /// <summary>
        /// Raised by Default and lowered by Cancel while the matching list holds a program entry. A
        /// Save with a positive count drops that entry and resets the count. Example: Default sets
        /// it to 1 and Save removes the entry; Default, then Cancel, then Save keeps it.
        /// </summary>
        private int m_iRightButtonChangedRunRefCount = 0;
        private int m_iLeftButtonChangedRunRefCount = 0;
        private int m_iMiddleButtonChangedRunRefCount = 0;
        private int m_iMultiFingerGestureQuickLaunchRunRefCount = 0;
        /// <summary>
        /// Launch-list counterpart of m_iClickActionBaseCount: five or six, depending on whether
        /// CreateLaunchActionSelections added the blank-screen entry.
        /// </summary>
        private int m_iLaunchActionBaseCount = 0;
        /// <summary>
        /// Re-entrancy guards. While one is true, selecting the base Run entry returns early
        /// instead of opening the file dialog. Handlers set them before changing their own list or
        /// selection, Cancel sets the button or launch guards before reloading, and Default clears
        /// the button guards.
        /// </summary>
        private bool m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
        private bool m_bRightButtonChangedRefCount = false;
        private bool m_bLeftButtonChangedRefCount = false;
        private bool m_bMiddleButtonChangedRefCount = false;

        /// <summary>
        /// Stop the same sub-screen transition from being raised twice in a row. Entering a
        /// sub-screen sets its flag and clears the opposite one, and leaving does the reverse.
        /// </summary>
        private bool m_bSensitivityToTappingInTransit = false;
        private bool m_bTappingToSensitivityInTransit = false;
        private bool m_bGestureToMultiFingerInTransit = false;
        private bool m_bMultiFingerToGestureInTransit = false;
        /// <summary>
        /// One dialog shared by the three button pickers and the quick-launch picker. Each handler
        /// fills FileName and InitialDirectory before showing it, so no state carries over between
        /// pickers.
        /// </summary>
        private OpenFileDialog m_openFileDialog;
        /// <summary>
        /// Backing fields of the Selected*Item properties. The setters also write the chosen item's
        /// ActionType into the matching assignment field of a settings object.
        /// </summary>
        private LaunchActionItem m_selectedMultiFingerGestureQuickLaunchItem;
        private ScrollZoneSizeItem m_selectedScrollZoneSizeItem;
        private ClickActionItem m_selectedMiddleButtonItem;
        private ClickActionItem m_selectedLeftButtonItem;
        private ClickActionItem m_selectedRightButtonItem;

        /// <summary>
        /// Order matters here. The lists must exist before LoadConfigurations selects items from
        /// them, and the views must exist before RegisterPropertyChangedHandler hooks their combo
        /// boxes. Registering last means the initial load's property changes enable none of the
        /// buttons.
        /// </summary>
        public TouchpadViewModelWin8()
        {
            this.CreateClickActionLeftSelections();
            this.CreateClickActionRightSelections();
            this.CreateClickActionMiddleSelections();
            this.CreateScrollZoneSizeSelections();
            this.CreateLaunchActionSelections();
            // The views do not exist yet, so the refreshes inside skip every slider conversion and
            // leave the speeds as loaded.
            this.LoadConfigurations();
            this.CreateViews();
            this.RegisterPropertyChangedHandler();
        }

        /// <summary>
        /// Maps each bindable property name to the reaction to run when it changes. Most plain
        /// settings share OnValueChanged. The touchpad and button switches, pointer speed, touch
        /// pressure, and the button and quick-launch selections get their own handlers.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            PropertyChangedHandler propertyChangedHandler = new PropertyChangedHandler(this);
            this.RegisterHandle<double>(propertyChangedHandler, "TappingSpeed", this.OnValueChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "PointerSpeed", this.OnPointerSpeedValueChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "TouchPressure", this.OnTouchPressureValueChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "PalmBlocker", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsPalmBlockerOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsTapDragLockOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsTapToClickOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsTouchpadOn", this.OnTouchpadOnChanged);
            this.RegisterHandle<ClickActionItem>(propertyChangedHandler, "SelectedLeftButtonItem", this.OnSelectedLeftButtonItemChanged);
            this.RegisterHandle<ClickActionItem>(propertyChangedHandler, "SelectedRightButtonItem", this.OnSelectedRightButtonItemChanged);
            this.RegisterHandle<ClickActionItem>(propertyChangedHandler, "SelectedMiddleButtonItem", this.OnSelectedMiddleButtonItemChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsButtonsOn", this.OnTouchpadButtonOnChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "DoubleClickSpeed", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsScrollAndZoomOn", this.OnValueChanged);
            this.RegisterHandle<ScrollZoneSizeItem>(propertyChangedHandler, "SelectedScrollZoneSizeItem", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsInertialScrollingScrollZoomOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsCircularScrollingOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsZoomOn", this.OnValueChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "ScrollSpeed", this.OnValueChanged);
            this.RegisterHandle<double>(propertyChangedHandler, "PanScrollSpeed", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsGesturesOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsPanScrollingOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsInertialScrollingGesturesOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsPinchZoomOn", this.OnValueChanged);
            this.RegisterHandle<LaunchActionItem>(propertyChangedHandler, "SelectedMultiFingerGestureQuickLaunchItem", this.OnSelectedMultiFingerGestureQuickLaunchItemChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsQuickLaunchOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsFlickOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is4FingerSwipeUpOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is4FingerSwipeDownOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is4FingerSwipeLROn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsPivotRotationOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsTwoFingerClickOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is2FScrollReverseOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is3FingerSwipeUpOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is3FingerSwipeDownOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is3FingerSwipeLROn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is3FingerFlickForWin10", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is3FingerTapForWin10", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "Is4FingerTapForWin10", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsTopEdgeSwipeOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsLeftEdgeSwipeOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsRightEdgeSwipeOn", this.OnValueChanged);
            this.RegisterHandle<bool>(propertyChangedHandler, "IsZigzagGestureOn", this.OnValueChanged);

            // The combo boxes are hooked directly as well as through their bound properties. Their
            // own SelectionChanged can then act on the Updated flags the selection handlers set.
            // Each hook is skipped when the view does not expose that box.
            if (null != this.m_buttonsView.LeftButtonItemComboBox)
                this.m_buttonsView.LeftButtonItemComboBox.SelectionChanged += this.OnSelectedLButtonComboBoxItemChanged;
            if (null != this.m_buttonsView.RightButtonItemComboBox)
                this.m_buttonsView.RightButtonItemComboBox.SelectionChanged += this.OnSelectedRButtonComboBoxItemChanged;
            if (null != this.m_buttonsView.MiddleButtonItemComboBox)
                this.m_buttonsView.MiddleButtonItemComboBox.SelectionChanged += this.OnSelectedMButtonComboBoxItemChanged;
            if (null != this.m_multiFingerTouchGesturesView.QuickLaunchComboBox)
                this.m_multiFingerTouchGesturesView.QuickLaunchComboBox.SelectionChanged += this.OnSelectedComboBoxItemChanged;
        }
        //L
        void OnSelectedLButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            // Runs after OnSelectedLeftButtonItemChanged set the flag on a cancelled dialog. The
            // refresh re-selects the entry matching iLeftButtonAssignment, which that handler
            // reset to Click. It passes the live object to itself, so only the selections and list
            // entries change.
            if (m_bLButtonItemsUpdated)
            {
                RefreshClickpadButton
                (
                    this.m_touchpadButton    
                );
                m_bLButtonItemsUpdated = false;
            }
            else if(m_bQuickLaunchItemsUpdated)
            {
                // Any of the four combo box handlers can consume the quick-launch flag. The
                // refresh selects the launch entry matching iMultiFingerPressAssignment, which the
                // cancelled-dialog path reset to MinimizeAll.
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }
        //R
        void OnSelectedRButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            // Right-button counterpart of the left handler, where a cancelled dialog leaves
            // ShortcutMenu as the assignment.
            if (m_bRButtonItemsUpdated)
            {
                RefreshClickpadButton
                (
                    this.m_touchpadButton
                );
                m_bRButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }
        //M
        void OnSelectedMButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            // Middle-button counterpart of the left handler, where a cancelled dialog leaves
            // MiddleButtonClick as the assignment.
            if (m_bMButtonItemsUpdated)
            {
                RefreshClickpadButton
                (
                    this.m_touchpadButton
                );
                m_bMButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }
        //G
        void OnSelectedComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            // Hooked to the quick-launch combo box. The quick-launch branch below is the one the
            // cancelled launch dialog feeds.
            if (m_bButtonItemsUpdated)
            {
                RefreshClickpadButton
                (
                    this.m_touchpadButton
                );
                m_bButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }

        /// <summary>
        /// Builds the expression () =&gt; this.propertyName, typed Func&lt;T&gt;, so the handler
        /// identifies the property by expression rather than by string. propertyName must name a
        /// property of this class whose type fits T; otherwise Expression.Property or
        /// Expression.Lambda throws when the handler is registered.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, string propertyName, Action<object> action)
        {
            handler.RegisterHandler
            (
                System.Linq.Expressions.Expression.Lambda
                                                  <Func<T>>
                                                  (
                                                      System.Linq.Expressions.Expression.Property
                                                      (
                                                          System.Linq.Expressions.Expression.Constant(this, typeof(TouchpadViewModelWin8)),
                                                          propertyName
                                                      )
                                                  ),
                action
            );
        }

        #region OnValueChanged

        /// <summary>
        /// Shared reaction for plain settings: any change enables Save, Cancel and Default. Through
        /// the IsSaveEnabled setter, it also marks the current page as unsaved, which makes a later
        /// Cancel reload that page.
        /// </summary>
        void OnValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
        }
        /// <summary>
        /// Enables Save and Cancel only when the switch differs from
        /// Configuration.Instance.CurrentTouchpadButton. Flipping it back to that value leaves them
        /// as they were, while Default is enabled either way.
        /// </summary>
        void OnTouchpadButtonOnChanged(object obj)
        {
            if (m_touchpadButton.bButtonsEnabled != Configuration.Instance.CurrentTouchpadButton.bButtonsEnabled)
            {
                IsSaveEnabled = true;
                IsCancelEnabled = true;
            }
            IsDefaultEnabled = true;

        }
        /// <summary>
        /// Same comparison as the buttons switch, against
        /// Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable. The IsTouchpadOn
        /// setter may already have switched and saved the buttons before this runs.
        /// </summary>
        void OnTouchpadOnChanged(object obj)
        {
            if (m_touchpadSensitivity.bTouchpadEnable != Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
            {
                IsSaveEnabled = true;
                IsCancelEnabled = true;
            }
            IsDefaultEnabled = true;
        }
        /// <summary>
        /// Besides enabling the buttons, clears m_bIsPointerSpeedSaved. A later sensitivity
        /// refresh, as in Cancel or Default, will then move this slider again.
        /// </summary>
        void OnPointerSpeedValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsPointerSpeedSaved = false;
        }
        /// <summary>
        /// Touch-pressure counterpart of OnPointerSpeedValueChanged; clears m_bIsTouchPressureSaved
        /// so refreshes move this slider again.
        /// </summary>
        void OnTouchPressureValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsTouchPressureSaved = false;
        }
        /// <summary>
        /// Reacts to a new left-button choice. Picking the base Run entry opens the file dialog. A
        /// chosen file replaces any program entry with one named after the file and selects it. A
        /// cancelled dialog drops the program entry and leaves Click as the assignment for the
        /// combo box handler to apply. Any other item only enables the buttons, since the
        /// SelectedLeftButtonItem setter already wrote its assignment.
        /// </summary>
        void OnSelectedLeftButtonItemChanged(object obj)
        {
            var selectedItem = SelectedLeftButtonItem;
            if (null != selectedItem)
            {
                // Program entries are added with Value 1, so re-selecting an existing program
                // entry skips the dialog and only the base Run entry, which is built without a
                // Value, can open it.
                if (selectedItem.ActionType == ClickActionType.Run && selectedItem.Value == 0)
                {
                    // Set when this handler or Cancel changed the selection itself. Returning here
                    // keeps a nested notification from opening a second dialog, and also skips
                    // enabling the buttons.
                    if (m_bLeftButtonChangedRefCount)
                    {
                        m_bLeftButtonChangedRefCount = false; return;
                    }

                    try
                    {
                        string sfileName, sInitialDirectory;
                        // Starts the dialog at the previously chosen program when its file still
                        // exists, otherwise with an empty name and directory.
                        if (System.IO.File.Exists(m_touchpadButton.sLeftButtonExePath))
                        {
                            sInitialDirectory = System.IO.Path.GetDirectoryName(m_touchpadButton.sLeftButtonExePath);
                            sfileName = System.IO.Path.GetFileName(m_touchpadButton.sLeftButtonExePath);
                        }
                        else
                        {
                            sInitialDirectory = string.Empty;
                            sfileName = string.Empty;
                        }
                        m_openFileDialog.FileName = sfileName;
                        m_openFileDialog.InitialDirectory = sInitialDirectory;
                        // ShowDialog returns a nullable bool and blocks until the dialog closes.
                        // Only an explicit true counts as a choice, so closing the dialog any
                        // other way takes the else path.
                        if (true == m_openFileDialog.ShowDialog())
                        {
                            m_touchpadButton.sLeftButtonExePath = m_openFileDialog.FileName;
                            // Example: a chosen file named editor.exe gives the new entry the text
                            // editor.
                            string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                            // Removes any earlier program entry first, so the list never holds
                            // more than one. The guard is raised first because removing an item
                            // from a bound list can make the combo box change its selection.
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }

                            m_bLeftButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                            ClickActionLeftSelections.Add(item);
                            // Selecting the new entry runs this handler again through the property
                            // change. With Value 1 it skips the dialog, clears the guard and
                            // enables the buttons, and the setter stores Run in
                            // iLeftButtonAssignment.
                            SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                        }
                        else
                        {
                            // Dialog cancelled. An existing program entry is removed and its path
                            // cleared; when none exists, the stored path is left as it is. The
                            // assignment falls back to Click while the combo box still shows Run,
                            // until OnSelectedLButtonComboBoxItemChanged re-selects.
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
                        // Any failure while handling the dialog or the path clears the path and
                        // selects entry 0, the Click entry. That assignment runs this handler
                        // again through the property change.
                        m_touchpadButton.sLeftButtonExePath = string.Empty;
                        SelectedLeftButtonItem = ClickActionLeftSelections[0];
                    }
                }
                // Reached by every non-null selection that did not return early, including nested
                // passes. A pass through here therefore always leaves the guard cleared.
                m_bLeftButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }
        /// <summary>
        /// Middle-button version of OnSelectedLeftButtonItemChanged, with the same dialog flow. A
        /// cancelled dialog falls back to MiddleButtonClick, and a failure selects entry 2.
        /// </summary>
        void OnSelectedMiddleButtonItemChanged(object obj)
        {
            var selectedItem = SelectedMiddleButtonItem;
            if (null != selectedItem)
            {
                if (selectedItem.ActionType == ClickActionType.Run && selectedItem.Value == 0)
                {
                    if (m_bMiddleButtonChangedRefCount)
                    {
                        m_bMiddleButtonChangedRefCount = false; return;
                    }

                    try
                    {
                        string sfileName, sInitialDirectory;
                        if (System.IO.File.Exists(m_touchpadButton.sMiddleButtonExePath))
                        {
                            sInitialDirectory = System.IO.Path.GetDirectoryName(m_touchpadButton.sMiddleButtonExePath);
                            sfileName = System.IO.Path.GetFileName(m_touchpadButton.sMiddleButtonExePath);
                        }
                        else
                        {
                            sInitialDirectory = string.Empty;
                            sfileName = string.Empty;
                        }
                        m_openFileDialog.FileName = sfileName;
                        m_openFileDialog.InitialDirectory = sInitialDirectory;
                        if (true == m_openFileDialog.ShowDialog())
                        {
                            m_touchpadButton.sMiddleButtonExePath = m_openFileDialog.FileName;
                            string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                m_bMiddleButtonChangedRefCount = true;
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }

                            m_bMiddleButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                            ClickActionMiddleSelections.Add(item);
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
                            m_bMButtonItemsUpdated = true;
                            m_touchpadButton.iMiddleButtonAssignment = (int)ClickActionType.MiddleButtonClick;
                            m_bMiddleButtonChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        m_touchpadButton.sMiddleButtonExePath = string.Empty;
                        // Entry 2 is MiddleButtonClick in the order
                        // CreateClickActionMiddleSelections builds.
                        SelectedMiddleButtonItem = ClickActionMiddleSelections[2];
                    }
                }
                m_bMiddleButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }
        /// <summary>
        /// Quick-launch version of the dialog flow. The path lives in
        /// sMultiFingerPressExePathString, the list length is compared with
        /// m_iLaunchActionBaseCount, and a cancelled dialog falls back to MinimizeAll. A failure
        /// selects entry 0, which CreateLaunchActionSelections always builds as MinimizeAll.
        /// </summary>
        void OnSelectedMultiFingerGestureQuickLaunchItemChanged(object obj)
        {
            var selectedItem = this.SelectedMultiFingerGestureQuickLaunchItem;
            if (null != selectedItem)
            {
                if (selectedItem.ActionType == LaunchActionType.Run && selectedItem.Value == 0)
                {
                    if (m_bMultiFingerGestureQuickLaunchChangedRefCount)
                    {
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = false; return;
                    }

                    try
                    {
                        string sfileName, sInitialDirectory;
                        if (System.IO.File.Exists(m_touchpadGestureSettings.sMultiFingerPressExePathString))
                        {
                            sInitialDirectory = System.IO.Path.GetDirectoryName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            sfileName = System.IO.Path.GetFileName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                        }
                        else
                        {
                            sInitialDirectory = string.Empty;
                            sfileName = string.Empty;
                        }
                        m_openFileDialog.FileName = sfileName;
                        m_openFileDialog.InitialDirectory = sInitialDirectory;
                        if (true == m_openFileDialog.ShowDialog())
                        {
                            m_touchpadGestureSettings.sMultiFingerPressExePathString = m_openFileDialog.FileName;
                            string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            // Compares with the launch base count, five or six, not with the
                            // click-action count of six.
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }

                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                            LaunchActionItem item = new LaunchActionItem() { Text = sFileNameOnly, ActionType = LaunchActionType.Run, Value = 1 };
                            LaunchActionSelections.Add(item);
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
                            // The quick-launch combo box's SelectionChanged handler, or any button
                            // combo box handler, consumes this flag and re-selects the MinimizeAll
                            // entry.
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
        /// Right-button version of the dialog flow. A cancelled dialog falls back to ShortcutMenu,
        /// and a failure selects entry 1.
        /// </summary>
        void OnSelectedRightButtonItemChanged(object obj)
        { 
            var selectedItem = SelectedRightButtonItem;
            if (null != selectedItem)
            {
                if (selectedItem.ActionType == ClickActionType.Run && selectedItem.Value == 0)
                {
                    if (m_bRightButtonChangedRefCount)
                    {
                        m_bRightButtonChangedRefCount = false; return;
                    }

                    try
                    {
                        string sfileName, sInitialDirectory;
                        if (System.IO.File.Exists(m_touchpadButton.sRightButtonExePath))
                        {
                            sInitialDirectory = System.IO.Path.GetDirectoryName(m_touchpadButton.sRightButtonExePath);
                            sfileName = System.IO.Path.GetFileName(m_touchpadButton.sRightButtonExePath);
                        }
                        else
                        {
                            sInitialDirectory = string.Empty;
                            sfileName = string.Empty;
                        }
                        m_openFileDialog.FileName = sfileName;
                        m_openFileDialog.InitialDirectory = sInitialDirectory;
                        if (true == m_openFileDialog.ShowDialog())
                        {
                            m_touchpadButton.sRightButtonExePath = m_openFileDialog.FileName;
                            string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                m_bRightButtonChangedRefCount = true;
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }

                            m_bRightButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                            ClickActionRightSelections.Add(item);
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
                        // Entry 1 is ShortcutMenu in the order CreateClickActionRightSelections
                        // builds.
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

        /// <summary>
        /// Reads the current and default settings, retrying every 100 ms while any read throws or
        /// any of four default speeds reads as zero. There is no retry limit, so construction waits
        /// until all reads succeed. It then pushes the loaded values through the property setters
        /// to set up selections and program entries.
        /// </summary>
        private void LoadConfigurations()
        {
            bool bGetSettingsSucceed=true;
            do{
                try
                {
                    // Reset at the start of each pass, so a pass that neither throws nor sees a
                    // zero default ends the loop.
                    bGetSettingsSucceed = true;

                    m_touchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
                    m_touchpadButton = Configuration.Instance.GetTouchpadButtonSettings();
                    m_touchpadGestureSettings = Configuration.Instance.GetTouchpadGestureSettings();
                    m_touchpadScrollAndZoom = Configuration.Instance.GetTouchpadScrollAndZoom();
                    m_touchpadSensitivity_def = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
                    m_touchpadButton_def = Configuration.Instance.GetDefaultTouchpadButtonSettings();
                    m_touchpadGestureSettings_def = Configuration.Instance.GetDefaultTouchpadGestureSettings();
                    m_touchpadScrollAndZoom_def = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();
                    // A zero in any of these defaults is treated as settings not yet available.
                    // These same defaults later serve as slider midpoints in ConvertToSlider and
                    // ConvertFromSlider.
                    if((0 == m_touchpadSensitivity_def.dPointerSpeed) || (0 == m_touchpadSensitivity_def.dTappingSpeed) || (0 == m_touchpadScrollAndZoom_def.dScrollSpeed) || (0 == m_touchpadGestureSettings_def.dPanScrollSpeed))
                    {
                        bGetSettingsSucceed = false;
                        System.Threading.Thread.Sleep(100);
                    }
                }
                catch (Exception e)
                {
                    // Logs the message followed by the exception type name in parentheses, then
                    // waits and tries every read again.
                    Logger.Write(string.Format("{0}({1})", e.Message, e.GetType().Name));
                    bGetSettingsSucceed = false;
                    System.Threading.Thread.Sleep(100);
                }

            }while(!bGetSettingsSucceed);
            // Each call passes the live object to itself, so the plain copies change nothing. What
            // matters is the setters' side effects: list selections, program entries, and the
            // IsTouchpadOn setter, which may switch off and save the buttons when stored settings
            // show the touchpad off.
            RefreshClickpadGestureSettings(m_touchpadGestureSettings);
            RefreshClickpadButton(m_touchpadButton);
            RefreshClickpadScrollAndZoom(m_touchpadScrollAndZoom);
            RefreshClickpadSensitivity(m_touchpadSensitivity);
        }

        /// <summary>
        /// Builds the quick-launch choices in a fixed order with localized text. BlankScreen is
        /// left out when IsCPLNoBlankScreen returns true, shifting the later entries down one. The
        /// final count becomes m_iLaunchActionBaseCount, so program entries added later sit past
        /// it.
        /// </summary>
        private void CreateLaunchActionSelections()
        {
            LaunchActionSelections = new ObservableCollection<LaunchActionItem>();
            LaunchActionItem minimizeAllItem = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_MinimizeAll"), ActionType = LaunchActionType.MinimizeAll };
            LaunchActionSelections.Add(minimizeAllItem);
             // The blank-screen entry is always built but only added when the configuration allows
             // it.
             LaunchActionItem BlankScreenItem = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Blankscreen"), ActionType = LaunchActionType.BlankScreen };
             if (!Welberex.ElroLio.SystemAccess.Configuration.Instance.IsCPLNoBlankScreen())
             {             
                LaunchActionSelections.Add(BlankScreenItem);
             }
            LaunchActionItem lockComputerItem = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_LockComputer"), ActionType = LaunchActionType.LockComputer };
            LaunchActionSelections.Add(lockComputerItem);
            LaunchActionItem defaultweb = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DefaultWeb"), ActionType = LaunchActionType.DefaultWeb };
            LaunchActionSelections.Add(defaultweb);
            LaunchActionItem defaultmail = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DefaultMail"), ActionType = LaunchActionType.DefaultMail };
            LaunchActionSelections.Add(defaultmail);
            // The base Run entry, which sets no Value and is therefore what makes the selection
            // handler open the file dialog.
            LaunchActionItem run = new LaunchActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Run"), ActionType = LaunchActionType.Run };
            LaunchActionSelections.Add(run);
            m_iLaunchActionBaseCount = LaunchActionSelections.Count;
        }

        /// <summary>
        /// Creates all six views with this object as DataContext and shows the sensitivity page
        /// first. From here on, the slider-backed properties convert through each view's slider.
        /// </summary>
        private void CreateViews()
        {
            this.m_touchpadSensitivitySettingsView = new ClickpadSensitivitySettingsView() { DataContext = this };
            this.m_touchpadSensitivityTappingView = new ClickpadSensitivityTappingView() { DataContext = this };
            this.m_buttonsView = new ButtonsView() { DataContext = this };
            this.m_scrollAndZoomView = new ScrollAndZoomView() { DataContext = this };
            this.m_gesturesView = new GesturesView() { DataContext = this };
            this.m_multiFingerTouchGesturesView = new MultiFingerTouchGesturesView() { DataContext = this };
            this.IsDefaultEnabled = true;
            this.CurrentView = m_touchpadSensitivitySettingsView;
            m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            m_wCurrentPageView = WindowTabEnum.SensitivityView;
            m_openFileDialog = new OpenFileDialog();
            // Three filter choices for the shared dialog: .exe files, .lnk shortcuts, and all
            // files.
            m_openFileDialog.Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*";
            // With DereferenceLinks false, choosing a .lnk file returns the shortcut's own path
            // rather than its target, so the shortcut itself is stored.
            m_openFileDialog.DereferenceLinks = false;
        }
        /// <summary>
        /// Three zone sizes. RefreshClickpadScrollAndZoom selects the first one whose Type matches
        /// the stored ZoneSize.
        /// </summary>
        private void CreateScrollZoneSizeSelections()
        {
            ScrollZoneSizeSelections = new ObservableCollection<ScrollZoneSizeItem>();
            ScrollZoneSizeItem small = new ScrollZoneSizeItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Narrow"), Type = ScrollZoneSizeType.Narrow };
            ScrollZoneSizeSelections.Add(small);
            ScrollZoneSizeItem normal = new ScrollZoneSizeItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Normal"), Type = ScrollZoneSizeType.Normal };
            ScrollZoneSizeSelections.Add(normal);
            ScrollZoneSizeItem large = new ScrollZoneSizeItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Wide"), Type = ScrollZoneSizeType.Wide };
            ScrollZoneSizeSelections.Add(large);
        }
        /// <summary>
        /// Same six entries, in the same order, as the left and right lists. Entry 2,
        /// MiddleButtonClick, is this button's fallback, and the shared base count of six comes
        /// from the left list.
        /// </summary>
        private void CreateClickActionMiddleSelections()
        {
            ClickActionMiddleSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem click = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Click"), ActionType = ClickActionType.Click };
            ClickActionMiddleSelections.Add(click);
            ClickActionItem applicationkey = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_ShortcutMenu"), ActionType = ClickActionType.ShortcutMenu };
            ClickActionMiddleSelections.Add(applicationkey);
            ClickActionItem middleButtonClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"), ActionType = ClickActionType.MiddleButtonClick };
            ClickActionMiddleSelections.Add(middleButtonClick);
            ClickActionItem doubleClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoubleClick"), ActionType = ClickActionType.DoubleClick };
            ClickActionMiddleSelections.Add(doubleClick);
            ClickActionItem run = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Run"), ActionType = ClickActionType.Run };
            ClickActionMiddleSelections.Add(run);
            ClickActionItem doNothing = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoNothing"), ActionType = ClickActionType.DoNothing };
            ClickActionMiddleSelections.Add(doNothing);
        }
        /// <summary>
        /// Entry 1, ShortcutMenu, is the right button's fallback in
        /// OnSelectedRightButtonItemChanged.
        /// </summary>
        private void CreateClickActionRightSelections()
        {
            ClickActionRightSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem click = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Click"), ActionType = ClickActionType.Click };
            ClickActionRightSelections.Add(click);
            ClickActionItem applicationkey = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_ShortcutMenu"), ActionType = ClickActionType.ShortcutMenu };
            ClickActionRightSelections.Add(applicationkey);
            ClickActionItem middleButtonClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"), ActionType = ClickActionType.MiddleButtonClick };
            ClickActionRightSelections.Add(middleButtonClick);
            ClickActionItem doubleClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoubleClick"), ActionType = ClickActionType.DoubleClick };
            ClickActionRightSelections.Add(doubleClick);
            ClickActionItem run = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Run"), ActionType = ClickActionType.Run };
            ClickActionRightSelections.Add(run);
            ClickActionItem doNothing = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoNothing"), ActionType = ClickActionType.DoNothing };
            ClickActionRightSelections.Add(doNothing);
        }
        /// <summary>
        /// Built first by the constructor. Its count of six becomes m_iClickActionBaseCount, which
        /// all three click-action lists share.
        /// </summary>
        private void CreateClickActionLeftSelections()
        {
            ClickActionLeftSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem click = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Click"), ActionType = ClickActionType.Click };
            ClickActionLeftSelections.Add(click);
            ClickActionItem applicationkey = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_ShortcutMenu"), ActionType = ClickActionType.ShortcutMenu };
            ClickActionLeftSelections.Add(applicationkey);
            ClickActionItem middleButtonClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"), ActionType = ClickActionType.MiddleButtonClick };
            ClickActionLeftSelections.Add(middleButtonClick);
            ClickActionItem doubleClick = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoubleClick"), ActionType = ClickActionType.DoubleClick };
            ClickActionLeftSelections.Add(doubleClick);
            ClickActionItem run = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_Run"), ActionType = ClickActionType.Run };
            ClickActionLeftSelections.Add(run);
            ClickActionItem doNothing = new ClickActionItem() { Text = Welberex.ElroLio.Library.Localization.GetLocalizedStringResource("IDS_DoNothing"), ActionType = ClickActionType.DoNothing };
            ClickActionLeftSelections.Add(doNothing);
            m_iClickActionBaseCount = ClickActionLeftSelections.Count;
        }

        /// <summary>
        /// Maps a slider position back to a driver value with two linear pieces that put the
        /// default at the midpoint: the lower half spans minimum to default, the upper half default
        /// to maximum. Example, slider 0 to 10, default 2: 7.5 gives (7.5-5)*8/5+2 = 6, 2.5 gives
        /// 2.5*2/5 = 1, and 5 gives 2. With no slider it returns the default.
        /// </summary>
        private double ConvertFromSlider(Slider TargetSlider, double dSliderValue, double dDefValue)
        {
            if (null != TargetSlider)
            {
                double dMaximum = TargetSlider.Maximum;
                double dMinimum = TargetSlider.Minimum;
                double dMiddle = (dMaximum + dMinimum) / 2;
                double dRange = (dMaximum - dMinimum) / 2;
                // A slider with equal minimum and maximum has no range to divide by, so its single
                // value is returned.
                if (0 == dRange)
                {
                    return dMaximum;
                }
                // When the default sits at either end there is no midpoint split, and positions
                // pass through unchanged, matching ConvertToSlider.
                if ((dMaximum == dDefValue) || (dMinimum == dDefValue))
                {
                    return dSliderValue;
                }
                else if (dSliderValue > dMiddle)
                {
                    return (dSliderValue - dMiddle) * (dMaximum - dDefValue) / dRange + dDefValue;
                }
                else if(dSliderValue < dMiddle)
                {
                    return (dSliderValue - dMinimum) * (dDefValue - dMinimum) / dRange + dMinimum;
                }
                else
                {
                    return dDefValue;
                }
            }
            else
            {
                return dDefValue;
            }
        }
        /// <summary>
        /// Inverse of ConvertFromSlider. The default maps to the midpoint, higher values into the
        /// upper half and lower values into the lower half. Example, slider 0 to 10, default 2:
        /// driver 6 gives (6-2)*5/8+5 = 7.5, and driver 1 gives 1*5/2 = 2.5. Driver values share
        /// the slider's minimum and maximum. With no slider it returns the default.
        /// </summary>
        private double ConvertToSlider(Slider TargetSlider, double dDriverValue, double dDefValue)
        {
            if (null != TargetSlider)
            {
                double dMaximum = TargetSlider.Maximum;
                double dMinimum = TargetSlider.Minimum;
                double dMiddle = (dMaximum + dMinimum) / 2;
                double dRange = (dMaximum - dMinimum) / 2;
                // The identity case for a default at either end also keeps the divisors in the two
                // branches below from being zero.
                if ((dMaximum == dDefValue) || (dMinimum == dDefValue))
                {
                    return dDriverValue;
                }
                else if(dDriverValue > dDefValue)
                {
                    return (dDriverValue - dDefValue) * dRange / (dMaximum - dDefValue) + dMiddle;
                }
                else if (dDriverValue < dDefValue)
                {
                    return (dDriverValue - dMinimum) * dRange / (dDefValue - dMinimum) + dMinimum;
                }
                else
                {
                    return dMiddle;
                }
            }
            else
            {
                return dDefValue;
            }
        }

        #region Public Properties
        
        public DelegateCommand BackToSensitivityCommand
        {
            get
            {
                if (this.m_backToSensitivityCommand == null)
                    this.m_backToSensitivityCommand = new DelegateCommand(this.BackToSensitivity);
                return this.m_backToSensitivityCommand;
            }
        }
        public DelegateCommand CancelCommand
        {
            get
            {
                if (this.m_cancelCommand == null)
                    this.m_cancelCommand = new DelegateCommand(this.Cancel);
                return this.m_cancelCommand;
            }
        }

        /// <summary>
        /// Assigned once by CreateLaunchActionSelections. Later changes happen inside the
        /// collection, which notifies the bound combo box itself.
        /// </summary>
        public ObservableCollection<LaunchActionItem> LaunchActionSelections
        {
            get
            {
                return m_launchActionSelections;
            }
            set
            {
                m_launchActionSelections = value;
                this.RaisePropertyChanged<ObservableCollection<LaunchActionItem>>("LaunchActionSelections");
            }
        }
        public ObservableCollection<ScrollZoneSizeItem> ScrollZoneSizeSelections
        {
            get
            {
                return m_oScrollZoneSizeSelections;
            }
            set
            {
                m_oScrollZoneSizeSelections = value;
                this.RaisePropertyChanged<ObservableCollection<ScrollZoneSizeItem>>("ScrollZoneSizeSelections");
            }
        }
        /// <summary>
        /// Assigned by the Create methods before any view exists, and they raise no change
        /// notification. Entries are added and removed inside the collections instead of replacing
        /// them.
        /// </summary>
        public ObservableCollection<ClickActionItem> ClickActionLeftSelections { get; set; }

        public ObservableCollection<ClickActionItem> ClickActionMiddleSelections{ get; set; }

        public ObservableCollection<ClickActionItem> ClickActionRightSelections { get; set; }

        /// <summary>
        /// Set to the sensitivity view in CreateViews. Navigation raises TransitionSubScreen rather
        /// than assigning this, and it raises no notification.
        /// </summary>
        public FrameworkElement CurrentView { get; set; }
        
        public DelegateCommand DefaultCommand
        {
            get
            {
                if (this.m_defaultCommand == null)
                    this.m_defaultCommand = new DelegateCommand(this.Default);
                return this.m_defaultCommand;
            }
        }
        /// <summary>
        /// double click speed
        /// </summary>
        public double DoubleClickSpeed
        {
            // In slider units once the buttons view exists: the getter converts the stored driver
            // value with ConvertToSlider, and the setter converts back. The setter raises a
            // notification only when the driver value actually changes. Before the view exists,
            // both sides use the raw driver value.
            get
            {
                if (null == m_buttonsView)
                {
                    return m_touchpadButton.dDoubleClickSpeed;
                }
                else
                {
                    return ConvertToSlider(m_buttonsView.DblClickSpeedSlider, m_touchpadButton.dDoubleClickSpeed, m_touchpadButton_def.dDoubleClickSpeed);
                }
            }
            set
            {
                if (null == m_buttonsView)
                {
                    if (m_touchpadButton.dDoubleClickSpeed != value)
                    {
                        m_touchpadButton.dDoubleClickSpeed = value;
                        this.RaisePropertyChanged<double>("DoubleClickSpeed");
                    }
                }
                else
                {
                    double convertValue = ConvertFromSlider(m_buttonsView.DblClickSpeedSlider, value, m_touchpadButton_def.dDoubleClickSpeed);
                    if (m_touchpadButton.dDoubleClickSpeed != convertValue)
                    {
                        m_touchpadButton.dDoubleClickSpeed = convertValue;
                        this.RaisePropertyChanged<double>("DoubleClickSpeed");
                    }
                }
            }
        }
        public DelegateCommand GoToTappingSettingsCommand
        {
            get
            {
                if (this.m_goToTappingSettingsCommand == null)
                    this.m_goToTappingSettingsCommand = new DelegateCommand(this.GoToTappingSettings);
                return this.m_goToTappingSettingsCommand;
            }
        }
        /// <summary>
        /// isButtonsOn
        /// </summary>
        public bool IsButtonsOn
        {
            get
            {
                return m_touchpadButton.bButtonsEnabled;
            }
            // No equality check: every assignment raises IsButtonsOn, which runs
            // OnTouchpadButtonOnChanged even when the value is unchanged.
            set
            {
                m_touchpadButton.bButtonsEnabled = value;
                this.RaisePropertyChanged<bool>("IsButtonsOn");
            }
        }

        public bool IsTwoFingerClickOn
        {
            get
            {
                return m_touchpadButton.bTwoFingerClickShortcut;
            }
            set
            {
                {
                    m_touchpadButton.bTwoFingerClickShortcut = value;
                    this.RaisePropertyChanged<bool>("IsTwoFingerClickOn");
                }
            }
        }
        /// <summary>
        /// is there any changes needed to be saved
        /// </summary>
        public bool IsCancelEnabled
        {
            get
            {
                return m_bCancelEnabled;
            }
            set
            {
                m_bCancelEnabled = value;
                this.RaisePropertyChanged<bool>("IsCancelEnabled");
            }
        }
        /// <summary>
        /// isCircularScrollingOn
        /// </summary>
        public bool IsCircularScrollingOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bCircularScrollingOn;
            }
            // Circular and inertial scrolling are kept mutually exclusive. Switching circular on
            // from off forces inertial off and notifies it. Turning circular off, or setting it on
            // when it is already on, leaves inertial untouched.
            set
            {

                if (m_touchpadScrollAndZoom.bCircularScrollingOn == false)
                {
                    if (value == true)
                    {
                        m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = !value; 
                        this.RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
                    }
                }
                m_touchpadScrollAndZoom.bCircularScrollingOn = value;
                this.RaisePropertyChanged<bool>("IsCircularScrollingOn");
            }
        }
        /// <summary>
        /// can restore to default values
        /// </summary>
        public bool IsDefaultEnabled
        {
            get
            {
                return m_bDefaultEnabled;
            }
            set
            {
                m_bDefaultEnabled = value;
                this.RaisePropertyChanged<bool>("IsDefaultEnabled");
            }
        }
        /// <summary>
        /// isFlickOn
        /// </summary>
        public bool IsFlickOn
        {
            get
            {
                return m_touchpadGestureSettings.bFlickOn;
            }
            set
            {
                m_touchpadGestureSettings.bFlickOn = value;
                this.RaisePropertyChanged<bool>("IsFlickOn");
            }
        }

        public bool Is2FScrollReverseOn
        {
            get
            {
                return !m_touchpadGestureSettings.b2FScrollReversed;
            }
            // Inverted view of b2FScrollReversed: the switch reads on when the stored flag is
            // false, and setting it on stores false.
            set
            {
                m_touchpadGestureSettings.b2FScrollReversed = !value;
                this.RaisePropertyChanged<bool>("Is2FScrollReverseOn");
            }
        }

        public bool Is4FingerSwipeUpOn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeUp;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeUp = value;
                this.RaisePropertyChanged<bool>("Is4FingerSwipeUpOn");
            }
        }
        public bool Is4FingerSwipeDownOn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeDown;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeDown = value;
                this.RaisePropertyChanged<bool>("Is4FingerSwipeDownOn");
            }
        }
        public bool Is4FingerSwipeLROn
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeLR;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerSwipeLR = value;
                this.RaisePropertyChanged<bool>("Is4FingerSwipeLROn");
            }
        }

        public bool Is3FingerSwipeUpOn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeUp;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeUp = value;
                this.RaisePropertyChanged<bool>("Is3FingerSwipeUpOn");
            }
        }
        public bool Is3FingerSwipeDownOn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeDown;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeDown = value;
                this.RaisePropertyChanged<bool>("Is3FingerSwipeDownOn");
            }
        }
        public bool Is3FingerSwipeLROn
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeLR;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeLR = value;
                
                this.RaisePropertyChanged<bool>("Is3FingerSwipeLROn");
            }
        }

        public bool Is3FingerTapForWin10
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerTap;
            }
            set
            {
                m_touchpadGestureSettings.b3FingerTap = value;
                this.RaisePropertyChanged<bool>("Is3FingerTapForWin10");
            }
        }

        /// <summary>
        /// For Windows 10 specially
        /// </summary>
        public bool Is4FingerTapForWin10
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerTap;
            }
            set
            {
                m_touchpadGestureSettings.b4FingerTap = value;
                this.RaisePropertyChanged<bool>("Is4FingerTapForWin10");
            }
        }

        /// <summary>
        /// Is3FingerFlickForWin10
        /// </summary>
        public bool Is3FingerFlickForWin10
        {
            get
            {
                return m_touchpadGestureSettings.b3FingerSwipeLR;
            }
            // One switch drives all three 3-finger swipe flags when set, while the getter reports
            // the left/right flag as the switch state. RefreshClickpadGestureSettings copies the
            // raw up and down flags afterwards, so a refresh keeps them distinct.
            set
            {
                m_touchpadGestureSettings.b3FingerSwipeUp = value;
                m_touchpadGestureSettings.b3FingerSwipeDown = value;
                m_touchpadGestureSettings.b3FingerSwipeLR = value;
                this.RaisePropertyChanged<bool>("Is3FingerFlickForWin10");
            }
        }

        /// <summary>
        /// Is4FingerSwipeLREnabled
        /// </summary>
        public bool Is4FingerSwipeLREnabled
        {
            // Depends on both the feature flag and the gestures master switch. The IsGesturesOn
            // setter raises this property's change so bindings re-read it.
            get
            {
                return (m_touchpadGestureSettings.b4FingerSwipeLREnabled && m_touchpadGestureSettings.bGesturesEnabled);
            }
        }
        /// <summary>
        /// isGesturesOn
        /// </summary>
        public bool IsGesturesOn
        {
            get
            {
                return m_touchpadGestureSettings.bGesturesEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bGesturesEnabled = value;
                this.RaisePropertyChanged<bool>("IsGesturesOn");
                this.RaisePropertyChanged<bool>("Is4FingerSwipeLREnabled");
            }
        }
        /// <summary>
        /// Inertial Scrolling
        /// </summary>
        public bool IsInertialScrollingGesturesOn
        {
            get
            {
                return m_touchpadGestureSettings.bInertialPanScrollEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bInertialPanScrollEnabled = value;
                this.RaisePropertyChanged<bool>("IsInertialScrollingGesturesOn");
            }
        }
        /// <summary>
        /// IsInertialScrollingScrollZoomOn
        /// </summary>
        public bool IsInertialScrollingScrollZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            }
            // Mirror of IsCircularScrollingOn: switching inertial on from off forces circular off.
            // RefreshClickpadScrollAndZoom sets circular first, so if a source had both on, the
            // later inertial assignment turns circular back off.
            set
            {
                if (m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn == false)
                {
                    if (value == true)
                    {
                        m_touchpadScrollAndZoom.bCircularScrollingOn = !value;
                        this.RaisePropertyChanged<bool>("IsCircularScrollingOn");
                    }
                }
                m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = value;
                this.RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
            }
        }
        /// <summary>
        /// isPalmBlockerOn
        /// </summary>
        public bool IsPalmBlockerOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchGuardTurnOn;
            }
            set
            {
                m_touchpadSensitivity.bTouchGuardTurnOn = value;
                this.RaisePropertyChanged<bool>("IsPalmBlockerOn");
            }
        }
        /// <summary>
        /// isPanScrollingOn
        /// </summary>
        public bool IsPanScrollingOn
        {
            get
            {
                return m_touchpadGestureSettings.bPanScrollEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bPanScrollEnabled = value;
                this.RaisePropertyChanged<bool>("IsPanScrollingOn");
            }
        }
        /// <summary>
        /// isPinchZoomOn
        /// </summary>
        public bool IsPinchZoomOn
        {
            get
            {
                return m_touchpadGestureSettings.bPinchZoomEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bPinchZoomEnabled = value;
                this.RaisePropertyChanged<bool>("IsPinchZoomOn");
            }
        }
        /// <summary>
        /// isPivotRotationOn
        /// </summary>
        public bool IsPivotRotationOn
        {
            get
            {
                return m_touchpadGestureSettings.bRotateEnabled;
            }
            set
            {
                m_touchpadGestureSettings.bRotateEnabled = value;
                this.RaisePropertyChanged<bool>("IsPivotRotationOn");
            }
        }
        /// <summary>
        /// isQuickLaunchOn
        /// </summary>
        public bool IsQuickLaunchOn
        {
            get
            {
                return m_touchpadGestureSettings.bQuickLaunchOn;
            }
            set
            {
                m_touchpadGestureSettings.bQuickLaunchOn = value;
                this.RaisePropertyChanged<bool>("IsQuickLaunchOn");
            }
        }

        /// <summary>
        /// isLeftEdgeSwipeOn
        /// </summary>
        public bool IsLeftEdgeSwipeOn
        {
            get
            {
                return m_touchpadGestureSettings.bLeftEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bLeftEdgeSwipeOn = value;
                this.RaisePropertyChanged<bool>("IsLeftEdgeSwipeOn");
            }
        }

        /// <summary>
        /// isRightEdgeSwipeOn
        /// </summary>
        public bool IsRightEdgeSwipeOn
        {
            get
            {
                return m_touchpadGestureSettings.bRightEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bRightEdgeSwipeOn = value;
                this.RaisePropertyChanged<bool>("IsRightEdgeSwipeOn");
            }
        }

        /// <summary>
        /// isTopEdgeSwipeOn
        /// </summary>
        public bool IsTopEdgeSwipeOn
        {
            get
            {
                return m_touchpadGestureSettings.bTopEdgeSwipeOn;
            }
            set
            {
                m_touchpadGestureSettings.bTopEdgeSwipeOn = value;
                this.RaisePropertyChanged<bool>("IsTopEdgeSwipeOn");
            }
        }

        /// <summary>
        /// is there any changes needed to be saved
        /// </summary>
        public bool IsSaveEnabled
        {
            get
            {
                return m_bSaveEnabled;
            }
            set
            {
                m_bSaveEnabled = value;
                // Turning Save on marks the current page as unsaved, so Cancel will reload it.
                // Turning it off leaves the saved flags alone; only Save and the IsTouchpadOn
                // setter set them.
                if (true == m_bSaveEnabled)
                {
                    switch (m_wCurrentPageView)
                    {
                        case WindowTabEnum.SensitivityView:
                            {
                                m_bIsSensitivitySaved = false;
                            }
                            break;
                        case WindowTabEnum.ButtonsView:
                            {
                                m_bIsButtonsSaved = false;
                            }
                            break;
                        case WindowTabEnum.ScrollZoomView:
                            {
                                m_bIsScrollZoomSaved = false;
                            }
                            break;
                        case WindowTabEnum.GesturesView:
                            {
                                m_bIsGestureSaved = false;
                            } break;
                    }
                }
                this.RaisePropertyChanged<bool>("IsSaveEnabled");
            }
        }
        /// <summary>
        /// isScrollAndZoomOn
        /// </summary>
        public bool IsScrollAndZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bScrollAndZoomOn;
            }
            set
            {
                m_touchpadScrollAndZoom.bScrollAndZoomOn = value;
                this.RaisePropertyChanged<bool>("IsScrollAndZoomOn");
            }
        }
        /// <summary>
        /// TapDrag Lock
        /// </summary>
        public bool IsTapDragLockOn
        {
            get
            {
                return m_touchpadSensitivity.bDragLock;
            }
            set
            {
                m_touchpadSensitivity.bDragLock = value;
                this.RaisePropertyChanged<bool>("IsTapDragLockOn");
            }
        }

        /// <summary>
        /// isZigzagGestureOn
        /// </summary>
        public bool IsZigzagGestureOn
        {
            get
            {
                return m_touchpadSensitivity.bZigzagGesture;
            }
            set
            {
                m_touchpadSensitivity.bZigzagGesture = value;
                this.RaisePropertyChanged<bool>("IsZigzagGestureOn");
            }
        }

        /// <summary>
        /// isZigzagGestureUIEnable
        /// </summary>
        public bool IsZigzagGestureUIEnable
        {
            // This and the following read-only capability properties query Configuration.Instance
            // on every read. Nothing is cached, and none of them raises change notifications.
            get
            {
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsTouchpadUIWithZigzagGesture();
            }
        }

        /// <summary>
        /// IsTopEdgeSwipeGestureUIEnable
        /// </summary>
        public bool IsTopEdgeSwipeGestureUIEnable
        {
            get
            {
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsTouchpadUITopEdgeSwipeGesture();
            }
        }
        public Boolean IsWin10UIEnable
        {
            get 
            { 
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin10();
            }
        }
        public Boolean IsWin8UIEnable
        {
            get
            {
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin8();
            }
        }
        public Boolean IsWin10UIWithoutPS2
        {
            get
            {
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin10() && !Welberex.ElroLio.SystemAccess.Configuration.Instance.IsPS2Device();
            }
        }
        public Boolean IsWin8UIOrWin10UIWithoutPS2
        {
            get
            {
                // && binds tighter than ||, so this reads: image sensor AND (Win8 OR (Win10 AND
                // not PS2)). Example: an image sensor on Win10 over PS2 gives false, while an
                // image sensor on Win8 gives true whatever IsPS2Device returns.
                return Welberex.ElroLio.SystemAccess.Configuration.Instance.IsImageSensor() && (Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin8() || Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin10() && !Welberex.ElroLio.SystemAccess.Configuration.Instance.IsPS2Device());
            }
        }
        /// <summary>
        /// isTapToClickOn
        /// </summary>
        public bool IsTapToClickOn
        {
            get
            {
                return m_touchpadSensitivity.bTapToClick;
            }
            // Tap-to-click also drives b2FPopupEnabled in the gesture settings. That field reaches
            // storage with the gesture group, which Save writes only while the gestures page is
            // current.
            set
            {
                m_touchpadSensitivity.bTapToClick = value;
                m_touchpadGestureSettings.b2FPopupEnabled = value; 
                this.RaisePropertyChanged<bool>("IsTapToClickOn");
            }
        }
        /// <summary>
        /// isThreeButtonTouchpad
        /// </summary>
        public bool IsThreeButtonTouchpad
        {
            get
            {
                return false;
            }
            set
            {
                m_touchpadButton.bThreeButtonTouchpad = value;
                this.RaisePropertyChanged<bool>("IsThreeButtonTouchpad");
            }
        }
        /// <summary>
        /// isTouchpadOn
        /// </summary>
        public bool IsTouchpadOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchpadEnable;
            }
            // Writes the switch into the working copy, then compares it with a fresh read of
            // stored sensitivity settings. The buttons follow at once only when storage already
            // agrees. Switching off while storage says off turns the buttons off, saves them and
            // marks bDisabledByTouchpad. Switching on while storage says on re-enables them only
            // if the touchpad had disabled them.
            set
            {
                m_touchpadSensitivity.bTouchpadEnable = value;
                /* Disable/Enable buttons when enable/disable touchpad switch
                 * It will make user confused if touchpad is disabled while buttons are enabled.
                 * 
                 */ 
                TouchpadSensitivity latestSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
                if (value == false)
                {
                    if (!latestSensitivity.bTouchpadEnable)
                    {
                        IsButtonsOn = value;
                        // Saved at once, outside the buttons page's Save. m_bIsButtonsSaved is
                        // therefore set, so a later Cancel on that page does not reload over it.
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = true;
                    }
                }
                else
                {
                    if (latestSensitivity.bTouchpadEnable)
                    {
                        // Only buttons that the touchpad switch itself turned off come back on;
                        // buttons turned off through their own switch stay off.
                        if (m_touchpadButton.bDisabledByTouchpad == true)
                        {
                            IsButtonsOn = value;
                            Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                            m_bIsButtonsSaved = true;
                            m_touchpadButton.bDisabledByTouchpad = false;
                        }
                    }
                }
                this.RaisePropertyChanged<bool>("IsTouchpadOn");
            }
        }
        /// <summary>
        /// isZoomOn
        /// </summary>
        public bool IsZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bZoomOn;
            }
            set
            {
                m_touchpadScrollAndZoom.bZoomOn = value;
                this.RaisePropertyChanged<bool>("IsZoomOn");
            }
        }
        public DelegateCommand NavigateBackToGesturesCommand
        {
            get
            {
                if (this.m_navigateBackToGesturesCommand == null)
                    this.m_navigateBackToGesturesCommand = new DelegateCommand(this.BackToGestures);
                return this.m_navigateBackToGesturesCommand;
            }
        }
        public DelegateCommand NavigateButtonsCommand
        {
            get
            {
                if (this.m_navigateButtonsCommand == null)
                    this.m_navigateButtonsCommand = new DelegateCommand(this.NavigateToButtons);
                return this.m_navigateButtonsCommand;
            }
        }
        public DelegateCommand NavigateGesturesCommand
        {
            get
            {
                if (this.m_navigateGesturesCommand == null)
                    this.m_navigateGesturesCommand = new DelegateCommand(this.NavigateToGestures);
                return this.m_navigateGesturesCommand;
            }
        }
        public DelegateCommand NavigateMultiFingerGesturesCommand
        {
            get
            {
                if (this.m_navigateMultiFingerGesturesCommand == null)
                    this.m_navigateMultiFingerGesturesCommand = new DelegateCommand(this.NavigateToMultiFingerGestures);
                return this.m_navigateMultiFingerGesturesCommand;
            }
        }
        public DelegateCommand NavigateScrollAndZoomCommand
        {
            get
            {
                if (this.m_navigateScrollAndZoomCommand == null)
                    this.m_navigateScrollAndZoomCommand = new DelegateCommand(this.NavigateToScrollAndZoom);
                return this.m_navigateScrollAndZoomCommand;
            }
        }
        public DelegateCommand NavigateSensitivityCommand
        {
            get
            {
                if (this.m_navigateSensitivityCommand == null)
                    this.m_navigateSensitivityCommand = new DelegateCommand(this.NavigateToSensitivity);
                return this.m_navigateSensitivityCommand;
            }
        }
        /// <summary>
        /// PalmBlocker
        /// </summary>
        public double PalmBlocker
        {
            get
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    return m_touchpadSensitivity.dTouchGuard;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, m_touchpadSensitivity.dTouchGuard, m_touchpadSensitivity_def.dTouchGuard);
                }
            }
            // Unlike DoubleClickSpeed, this setter and the other slider setters below store and
            // notify on every assignment, even when the driver value is unchanged.
            set
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    m_touchpadSensitivity.dTouchGuard = value;
                }
                else
                {
                    m_touchpadSensitivity.dTouchGuard = ConvertFromSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, value, m_touchpadSensitivity_def.dTouchGuard);
                }
                this.RaisePropertyChanged<double>("PalmBlocker");
            }
        }
        /// <summary>
        /// PanScrollSpeed
        /// </summary>
        public double PanScrollSpeed
        {
            get
            {
                if (null == m_gesturesView)
                {
                    return m_touchpadGestureSettings.dPanScrollSpeed;
                }
                else
                {
                    return ConvertToSlider(m_gesturesView.PanScrollSpeedSlider, m_touchpadGestureSettings.dPanScrollSpeed, m_touchpadGestureSettings_def.dPanScrollSpeed);
                }
            }
            set
            {
                if (null == m_gesturesView)
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = value;
                }
                else
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = ConvertFromSlider(m_gesturesView.PanScrollSpeedSlider, value, m_touchpadGestureSettings_def.dPanScrollSpeed);
                }
                this.RaisePropertyChanged<double>("PanScrollSpeed");
            }
        }
        /// <summary>
        /// Pointer speed
        /// </summary>
        public double PointerSpeed
        {
            get
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    return m_touchpadSensitivity.dPointerSpeed;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, m_touchpadSensitivity.dPointerSpeed, m_touchpadSensitivity_def.dPointerSpeed);
                }
            }
            set
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    m_touchpadSensitivity.dPointerSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dPointerSpeed = ConvertFromSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, value, m_touchpadSensitivity_def.dPointerSpeed);
                }
                this.RaisePropertyChanged<double>("PointerSpeed");
            }
        }
        public DelegateCommand SaveCommand
        {
            get
            {
                if (this.m_saveCommand == null)
                    this.m_saveCommand = new DelegateCommand(this.Save);
                return this.m_saveCommand;
            }
        }
        /// <summary>
        /// ScrollSpeed
        /// </summary>
        public double ScrollSpeed
        {
            get
            {
                if (null == m_scrollAndZoomView)
                {
                    return m_touchpadScrollAndZoom.dScrollSpeed;
                }
                else
                {
                    return ConvertToSlider(m_scrollAndZoomView.ScrollSpeedSlider, m_touchpadScrollAndZoom.dScrollSpeed, m_touchpadScrollAndZoom_def.dScrollSpeed);
                }
            }
            set
            {   
                if (null == m_scrollAndZoomView)
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = value;
                }
                else
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = ConvertFromSlider(m_scrollAndZoomView.ScrollSpeedSlider, value, m_touchpadScrollAndZoom_def.dScrollSpeed);
                }
                this.RaisePropertyChanged<double>("ScrollSpeed");
            }
        }
        public ClickActionItem SelectedLeftButtonItem
        {
            get
            {
                return m_selectedLeftButtonItem;
            }
            set
            {
                // Selection and assignment stay linked. A non-null item writes its ActionType into
                // iLeftButtonAssignment, while null is stored but leaves the assignment unchanged.
                // The raised change runs OnSelectedLeftButtonItemChanged.
                m_selectedLeftButtonItem = value;
                if (null != value)
                {
                    m_touchpadButton.iLeftButtonAssignment = (Int32)value.ActionType;
                }
                this.RaisePropertyChanged<ClickActionItem>("SelectedLeftButtonItem");
            }
        }
        public ClickActionItem SelectedMiddleButtonItem
        {
            get
            {
                return m_selectedMiddleButtonItem;
            }
            set
            {
                m_selectedMiddleButtonItem = value;
                if (null != value)
                {
                    m_touchpadButton.iMiddleButtonAssignment = (Int32)value.ActionType;
                }
                this.RaisePropertyChanged<ClickActionItem>("SelectedMiddleButtonItem");
            }
        }

        public LaunchActionItem SelectedMultiFingerGestureQuickLaunchItem
        {
            get
            {
                return m_selectedMultiFingerGestureQuickLaunchItem;
            }
            set
            {
                // Unlike the button selections, null is ignored here: the previous item and
                // assignment stay, though the change is still raised.
                if (null != value)
                {
                    m_selectedMultiFingerGestureQuickLaunchItem = value;
                    m_touchpadGestureSettings.iMultiFingerPressAssignment = (Int32)value.ActionType;
                }
                this.RaisePropertyChanged<LaunchActionItem>("SelectedMultiFingerGestureQuickLaunchItem");
            }
        }

        public ClickActionItem SelectedRightButtonItem
        {
            get
            {
                return m_selectedRightButtonItem;
            }
            set
            {
                m_selectedRightButtonItem = value;
                if (null != value)
                {
                    m_touchpadButton.iRightButtonAssignment = (Int32)value.ActionType;
                }
                this.RaisePropertyChanged<ClickActionItem>("SelectedRightButtonItem");
            }
        }
        public ScrollZoneSizeItem SelectedScrollZoneSizeItem
        {
            get
            {
                return m_selectedScrollZoneSizeItem;
            }
            set
            {
                // The chosen item's Type becomes the stored ZoneSize, so the selection alone
                // carries the zone size into the next scroll-and-zoom Save.
                m_selectedScrollZoneSizeItem = value;
                m_touchpadScrollAndZoom.ZoneSize = value.Type;
                this.RaisePropertyChanged<ScrollZoneSizeItem>("SelectedScrollZoneSizeItem");
            }
        }
        /// <summary>
        /// TappingSpeed
        /// </summary>
        public double TappingSpeed
        {
            get
            {
                if (null == m_touchpadSensitivityTappingView)
                {
                    return m_touchpadSensitivity.dTappingSpeed;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, m_touchpadSensitivity.dTappingSpeed, m_touchpadSensitivity_def.dTappingSpeed);
                }
            }
            set
            {
                if (null == m_touchpadSensitivityTappingView)
                {
                    m_touchpadSensitivity.dTappingSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dTappingSpeed = ConvertFromSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, value, m_touchpadSensitivity_def.dTappingSpeed);
                }
                this.RaisePropertyChanged<double>("TappingSpeed");
            }
        }
        /// <summary>
        /// TouchPressure
        /// </summary>
        public double TouchPressure
        {
            get
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    return m_touchpadSensitivity.dTouchPressure;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, m_touchpadSensitivity.dTouchPressure, m_touchpadSensitivity_def.dTouchPressure);
                }
            }
            set
            {
                if (null == m_touchpadSensitivitySettingsView)
                {
                    m_touchpadSensitivity.dTouchPressure = value;
                }
                else
                {
                    m_touchpadSensitivity.dTouchPressure = ConvertFromSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, value, m_touchpadSensitivity_def.dTouchPressure);
                }
                this.RaisePropertyChanged<double>("TouchPressure");
            }
        }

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
                return Configuration.Instance.IsImageSensor() && Configuration.Instance.IsOsWin8();
            }
        }

        public bool IsImageSensorAndWin10UI
        {
            get
            {
                return Configuration.Instance.IsImageSensor() && Configuration.Instance.IsOsWin10();
            }
        }

        public bool IsImageSensor
        {
            get
            {
                return Configuration.Instance.IsImageSensor();
            }
        }

        /// <summary>
        /// Whether to display touchepad GUI according to multifinger capacity
        /// </summary>
        public bool IsMultiFingerCapable
        {
            get
            {
                    return Configuration.Instance.GetIsMultiFingerCapable();
            }
        }

        /// <summary>
        /// Builds the same () =&gt; this.propertyName expression as RegisterHandle and forwards it
        /// to the expression-based overload, so setters can pass plain names. A name that matches
        /// no property throws when the expression is built.
        /// </summary>
        private void RaisePropertyChanged<T>(string propertyName)
        {
            this.RaisePropertyChanged<T>(
                System.Linq.Expressions.Expression.Lambda
                                                  <Func<T>>
                                                  (
                                                      System.Linq.Expressions.Expression.Property
                                                      (
                                                          System.Linq.Expressions.Expression.Constant(this, typeof(TouchpadViewModelWin8)),
                                                          propertyName
                                                      )
                                                  )
            );
        }

        #endregion Public Properties

        #region Public Event

        public event EventHandler<EventArgs<TransitionEventArgs>> TransitionSubScreen
        {
            // Subscribing swaps the delegate in with Interlocked.CompareExchange in a loop. It
            // builds the combined delegate from the value it read and stores it only if the field
            // still holds that value; otherwise it retries with the current value, so concurrent
            // subscriptions do not overwrite each other.
            add
            {
                EventHandler<EventArgs<TransitionEventArgs>> previousHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = this.m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange<EventHandler<EventArgs<TransitionEventArgs>>>(ref this.m_eventTransitionSubScreen, newHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }
            // Same compare-and-retry loop, using Delegate.Remove to drop the handler.
            remove
            {
                EventHandler<EventArgs<TransitionEventArgs>> previousHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = this.m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange<EventHandler<EventArgs<TransitionEventArgs>>>(ref this.m_eventTransitionSubScreen, newHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }
        }

        /// <summary>
        /// Leaving the multi-finger sub-screen. It clears the forward flag so
        /// NavigateToMultiFingerGestures works again, raises a left-to-right slide to the gestures
        /// view unless the previous step already did, and records that it did.
        /// </summary>
        private void BackToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;

            if (null != m_eventTransitionSubScreen && !m_bMultiFingerToGestureInTransit)
            {
                m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                {
                    Data = new TransitionEventArgs() { LeftToRight = true,View = m_gesturesView }
                });
            }

            m_bMultiFingerToGestureInTransit = true;
        }
        /// <summary>
        /// Leaving the tapping sub-screen, with the same flag pattern as BackToGestures, sliding
        /// left to right to the sensitivity view.
        /// </summary>
        private void BackToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;

            if (null != m_eventTransitionSubScreen && !m_bTappingToSensitivityInTransit)
            {
                m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                {
                    Data = new TransitionEventArgs() { LeftToRight = true,View = m_touchpadSensitivitySettingsView }
                });
            }

            m_bTappingToSensitivityInTransit = true;
        }
        /// <summary>
        /// Opens the tapping sub-screen with a right-to-left slide, at most once until
        /// BackToSensitivity or NavigateToSensitivity clears the flag. m_wCurrentPageView stays
        /// SensitivityView, so Save, Cancel and Default keep acting on sensitivity settings there.
        /// </summary>
        private void GoToTappingSettings()
        {
            m_bTappingToSensitivityInTransit = false;

            if (null != m_eventTransitionSubScreen && !m_bSensitivityToTappingInTransit)
            {
                m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                {
                    Data = new TransitionEventArgs() { LeftToRight = false,View = m_touchpadSensitivityTappingView }
                });
            }

            m_bSensitivityToTappingInTransit = true;
        }
        /// <summary>
        /// Switching tabs discards the current page's unsaved edits. Cancel runs while
        /// m_wCurrentPageView still names the old page. The slide goes left to right when coming
        /// from a later tab, for example from ScrollZoomView (2) to ButtonsView (1).
        /// </summary>
        private void NavigateToButtons()
        {
            if (m_wCurrentPageView != WindowTabEnum.ButtonsView)
            {
                this.Cancel();
                if (null != m_eventTransitionSubScreen)
                {
                    m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs() { LeftToRight = (m_currentTabIndex > (int)WindowTabEnum.ButtonsView), View = m_buttonsView }
                    });
                    // The page only counts as changed when a subscriber received the transition,
                    // while m_currentTabIndex below updates regardless.
                    m_wCurrentPageView = WindowTabEnum.ButtonsView;
                }

                m_currentTabIndex = (int)WindowTabEnum.ButtonsView;
            }
        }
        /// <summary>
        /// Gestures is the last tab, so the slide is always right to left. Clearing the
        /// multi-finger forward flag lets NavigateToMultiFingerGestures slide again after a tab
        /// change.
        /// </summary>
        private void NavigateToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;

            if (m_wCurrentPageView != WindowTabEnum.GesturesView)
            {
                this.Cancel();
                if (null != m_eventTransitionSubScreen)
                {
                    m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs() { LeftToRight = false, View = m_gesturesView }
                    });
                    m_wCurrentPageView = WindowTabEnum.GesturesView;
                }

                m_currentTabIndex = (int)WindowTabEnum.GesturesView;
            }
        }
        /// <summary>
        /// Enters the multi-finger sub-screen with a right-to-left slide, at most once until
        /// BackToGestures or NavigateToGestures clears the flag. Its settings stay under the
        /// gestures page for Save, Cancel and Default.
        /// </summary>
        private void NavigateToMultiFingerGestures()
        {
            m_bMultiFingerToGestureInTransit = false;

            if (null != m_eventTransitionSubScreen && !m_bGestureToMultiFingerInTransit)
            {
                m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                {
                    Data = new TransitionEventArgs() { LeftToRight = false,View = m_multiFingerTouchGesturesView }
                });
            }

            m_bGestureToMultiFingerInTransit = true;
        }
        /// <summary>
        /// The direction depends on the previous tab. Example: coming from GesturesView (3) slides
        /// left to right, while coming from SensitivityView (0) or ButtonsView (1) slides right to
        /// left.
        /// </summary>
        private void NavigateToScrollAndZoom()
        {
            if (m_wCurrentPageView != WindowTabEnum.ScrollZoomView)
            {
                this.Cancel();
                if (null != m_eventTransitionSubScreen)
                {
                    m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs() { LeftToRight = m_currentTabIndex > (int)WindowTabEnum.ScrollZoomView, View = m_scrollAndZoomView }
                    });

                    m_wCurrentPageView = WindowTabEnum.ScrollZoomView;
                }
                m_currentTabIndex = (int)WindowTabEnum.ScrollZoomView;
            }
        }
        /// <summary>
        /// Sensitivity is the first tab, so the slide is always left to right. Clearing the tapping
        /// forward flag lets GoToTappingSettings slide again after a tab change.
        /// </summary>
        private void NavigateToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;

            if (m_wCurrentPageView != WindowTabEnum.SensitivityView)
            {
                this.Cancel();
                if (null != m_eventTransitionSubScreen)
                {
                    m_eventTransitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs() { LeftToRight = true, View = m_touchpadSensitivitySettingsView }
                    });
                    m_wCurrentPageView = WindowTabEnum.SensitivityView;
                }
                m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            }
        }
        /// <summary>
        /// Saves only the current page's group, marks that page saved, and turns Save and Cancel
        /// off while leaving Default on. The gestures branch is the default case, so the
        /// multi-finger sub-screen saves through it.
        /// </summary>
        private void Save()
        {
            switch(m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                        {
                            // When the touchpad switch differs from
                            // Configuration.Instance.CurrentTouchpadSensitivity, the buttons are
                            // set to follow it and saved first. bDisabledByTouchpad records
                            // whether the touchpad is what turned them off.
                            if (m_touchpadSensitivity.bTouchpadEnable != Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
                            {
                                m_touchpadButton.bButtonsEnabled = m_touchpadSensitivity.bTouchpadEnable;
                                if (!m_touchpadButton.bButtonsEnabled)
                                {
                                    m_touchpadButton.bDisabledByTouchpad = true;
                                }
                                else
                                {
                                    m_touchpadButton.bDisabledByTouchpad = false;             
                                }
                                Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                                // Reassigning through the property raises IsButtonsOn for the
                                // bindings and runs OnTouchpadButtonOnChanged.
                                IsButtonsOn = m_touchpadButton.bButtonsEnabled;
                            }

                            Configuration.Instance.SaveTouchpadSettings(m_touchpadSensitivity);

                            m_bIsSensitivitySaved = true;
                            // Keeps the next sensitivity refresh from moving these two sliders
                            // until they change again or Default runs.
                            m_bIsPointerSpeedSaved = true;
                            m_bIsTouchPressureSaved = true;
                        } break;
                case WindowTabEnum.ButtonsView:
                        {
                            Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                            m_bIsButtonsSaved = true;

                            // After a Default, the counter is positive and the program entry,
                            // always last, is dropped from the list. The counter resets either
                            // way. Example: Default sets it to 1, and this Save removes the entry
                            // and sets it back to 0.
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
                                if(m_iRightButtonChangedRunRefCount > 0)
                                {
                                    ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                                }
                                m_iRightButtonChangedRunRefCount = 0;
                            }
                        }break;
                case WindowTabEnum.ScrollZoomView:
                        {
                            Configuration.Instance.SaveTouchpadSettings(m_touchpadScrollAndZoom);
                            m_bIsScrollZoomSaved = true;
                        } break;
                default:
                        {
                            Configuration.Instance.SaveTouchpadSettings(m_touchpadGestureSettings);
                            m_bIsGestureSaved = true;

                            // Same drop-and-reset for the quick-launch program entry, using the
                            // launch base count.
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                if (m_iMultiFingerGestureQuickLaunchRunRefCount > 0)
                                {
                                    LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                                }
                                m_iMultiFingerGestureQuickLaunchRunRefCount = 0;
                            }
                        }break;
            }
            // Set after the save calls; the IsButtonsOn assignment above may have turned Save on
            // through its change handler.
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Reloads the current page's group from Configuration.Instance, but only when that page
        /// has unsaved changes; the read happens either way. Tab navigation also calls this before
        /// switching pages.
        /// </summary>
        private void Cancel()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    {
                        TouchpadSensitivity TouchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
                        if (!m_bIsSensitivitySaved)
                        {
                            RefreshClickpadSensitivity(TouchpadSensitivity);
                        }
                    }
                    break;
                case WindowTabEnum.ButtonsView:
                    {
                        TouchpadButton TouchpadButton = Configuration.Instance.GetTouchpadButtonSettings();
                        if (!m_bIsButtonsSaved)
                        {
                            // Raised before the refresh. A stored Run assignment with no program
                            // path selects the base Run entry, and the guard then makes that
                            // selection return early instead of opening the file dialog.
                            m_bRightButtonChangedRefCount = true;
                            m_bLeftButtonChangedRefCount = true;
                            m_bMiddleButtonChangedRefCount = true;
                            RefreshClickpadButton(TouchpadButton);
                        }

                        // Undoes one Default count while a program entry exists, so Default
                        // followed by Cancel does not make the next Save drop the entry.
                        if (m_iClickActionBaseCount < ClickActionLeftSelections.Count && m_iLeftButtonChangedRunRefCount > 0)
                        {
                            m_iLeftButtonChangedRunRefCount--;
                        }

                        if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count && m_iMiddleButtonChangedRunRefCount > 0)
                        {
                            m_iMiddleButtonChangedRunRefCount--;
                        }

                        if (m_iClickActionBaseCount < ClickActionRightSelections.Count && m_iRightButtonChangedRunRefCount > 0)
                        {
                            m_iRightButtonChangedRunRefCount--;
                        }
                    }
                    break;
                case WindowTabEnum.ScrollZoomView:
                    {
                        TouchpadScrollAndZoom touchpadScrollAndZoom = Configuration.Instance.GetTouchpadScrollAndZoom();
                        if (!m_bIsScrollZoomSaved)
                        {
                            RefreshClickpadScrollAndZoom(touchpadScrollAndZoom);
                        }
                    }
                    break;
                default:
                    {
                        TouchpadGestureSettings touchpadGesture = Configuration.Instance.GetTouchpadGestureSettings();
                        if (!m_bIsGestureSaved)
                        {
                            // Raised before the refresh for the same reason as the button guards,
                            // so a base Run selection does not open the dialog.
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                            RefreshClickpadGestureSettings(touchpadGesture);
                        }

                        if (m_iLaunchActionBaseCount < LaunchActionSelections.Count && m_iMultiFingerGestureQuickLaunchRunRefCount > 0)
                        {
                            m_iMultiFingerGestureQuickLaunchRunRefCount--;
                        }
                    }break;
            }

            // Reset last, because the refresh above goes through property setters whose change
            // handlers turn Save and Cancel on.
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Loads the default settings for the current page into the working copy without saving
        /// them. Save and Cancel stay as the change handlers left them, so the defaults can then be
        /// saved or cancelled.
        /// </summary>
        private void Default()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    {
                        TouchpadSensitivity DefaultTouchpadSensitivity = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
                        // Clearing these lets the refresh move the pointer-speed and
                        // touch-pressure sliders to their defaults even after a save.
                        m_bIsPointerSpeedSaved = false;
                        m_bIsTouchPressureSaved = false;
                        RefreshClickpadSensitivity(DefaultTouchpadSensitivity);
                    }break;

                case WindowTabEnum.ButtonsView:
                    {
                        TouchpadButton DefaultButton = Configuration.Instance.GetDefaultTouchpadButtonSettings();
                        // Guards cleared, so if the defaults assign Run to a button, selecting the
                        // base Run entry opens the file dialog.
                        m_bLeftButtonChangedRefCount = false;
                        m_bRightButtonChangedRefCount = false;
                        m_bMiddleButtonChangedRefCount = false;
                        RefreshClickpadButton(DefaultButton);

                        // Counts a Default while a program entry exists. Save drops the entry when
                        // the count is positive, and Cancel lowers it.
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
                    }break;
                case WindowTabEnum.ScrollZoomView:
                    {
                        TouchpadScrollAndZoom DefaultTouchpadScrollAndZoom = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();
                        RefreshClickpadScrollAndZoom(DefaultTouchpadScrollAndZoom);
                    }break;
                default:
                    {
                        TouchpadGestureSettings DefaultGestureSettings = Configuration.Instance.GetDefaultTouchpadGestureSettings();
                        RefreshClickpadGestureSettings(DefaultGestureSettings);

                        if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                        {
                            m_iMultiFingerGestureQuickLaunchRunRefCount++;
                        }
                    } break;
            }

            IsDefaultEnabled = true;
        }
        /// <summary>
        /// Copies a scroll-and-zoom group into the working copy. Visible settings go through the
        /// property setters, raising notifications and change handlers, while hidden region sizes
        /// and flags are copied as fields. The scroll speed passes through ConvertToSlider so the
        /// setter's ConvertFromSlider restores it; for example, with slider 0 to 10 and default 2,
        /// driver 6 becomes 7.5 and is stored back as 6.
        /// </summary>
        private void RefreshClickpadScrollAndZoom(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            // Circular is set before inertial; see IsInertialScrollingScrollZoomOn for which wins
            // when both are on.
            IsCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
            IsInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            IsScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;
            IsZoomOn = touchpadScrollAndZoom.bZoomOn;
            // Skipped while the view does not exist, since the slider is read through it.
            if (null != m_scrollAndZoomView)
            {
                ScrollSpeed = ConvertToSlider(m_scrollAndZoomView.ScrollSpeedSlider, touchpadScrollAndZoom.dScrollSpeed, m_touchpadScrollAndZoom_def.dScrollSpeed);
            }
            
            SelectedScrollZoneSizeItem = ScrollZoneSizeSelections.FirstOrDefault(
                    item => item.Type == touchpadScrollAndZoom.ZoneSize);
            m_touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight = touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth = touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth;
            m_touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth = touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth;
            m_touchpadScrollAndZoom.iHorizontalScrollRegionHeight = touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iVerticalScrollingFlags = touchpadScrollAndZoom.iVerticalScrollingFlags;
            m_touchpadScrollAndZoom.iSliderZoneConfigFlagsEx = touchpadScrollAndZoom.iSliderZoneConfigFlagsEx;
        }
        /// <summary>
        /// Copies a gesture group into the working copy. Switches go through setters and internal
        /// config fields are copied directly, then the quick-launch selection is rebuilt. The swipe
        /// flags are set through setters and then copied again as fields, so the field copies
        /// settle the final values.
        /// </summary>
        private void RefreshClickpadGestureSettings(TouchpadGestureSettings touchpadGesture)
        {
            IsGesturesOn = touchpadGesture.bGesturesEnabled;
            IsFlickOn = touchpadGesture.bFlickOn;
            Is4FingerSwipeUpOn = touchpadGesture.b4FingerSwipeUp;
            Is4FingerSwipeDownOn = touchpadGesture.b4FingerSwipeDown;
            Is4FingerSwipeLROn = touchpadGesture.b4FingerSwipeLR;
            Is3FingerSwipeUpOn = touchpadGesture.b3FingerSwipeUp;
            Is3FingerSwipeDownOn = touchpadGesture.b3FingerSwipeDown;
            Is3FingerSwipeLROn = touchpadGesture.b3FingerSwipeLR;
            // Only on Windows 10 are the combined flick and tap switches refreshed. Setting the
            // flick switch copies the left/right flag into the up and down flags, which the field
            // copies further down restore.
            if (Welberex.ElroLio.SystemAccess.Configuration.Instance.IsOsWin10())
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
            if (null != m_gesturesView)
            {
                PanScrollSpeed = ConvertToSlider(m_gesturesView.PanScrollSpeedSlider, touchpadGesture.dPanScrollSpeed, m_touchpadGestureSettings_def.dPanScrollSpeed);
            }
            // Negated because Is2FScrollReverseOn is the inverse of b2FScrollReversed; the raw
            // flag is copied again below.
            Is2FScrollReverseOn = !touchpadGesture.b2FScrollReversed;
            m_touchpadGestureSettings.i2FHorizontalScrollingFlags = touchpadGesture.i2FHorizontalScrollingFlags;
            m_touchpadGestureSettings.i2FVerticalScrollingFlags = touchpadGesture.i2FVerticalScrollingFlags;
            m_touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            m_touchpadGestureSettings.iDisableGesture = touchpadGesture.iDisableGesture;
            m_touchpadGestureSettings.iPinchFlags = touchpadGesture.iPinchFlags;
            m_touchpadGestureSettings.iTwistConfig = touchpadGesture.iTwistConfig;
            m_touchpadGestureSettings.iMultiFingerPressAssignment = touchpadGesture.iMultiFingerPressAssignment;
            m_touchpadGestureSettings.sMultiFingerPressExePathString = touchpadGesture.sMultiFingerPressExePathString;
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
            // Runs last because it reads the program path copied into the working copy above.
            SetSelectedMultiFingerGestureQuickLaunchItem(touchpadGesture);
        }
        /// <summary>
        /// Selects the launch entry matching the assignment, using LastOrDefault so an existing
        /// program entry wins over the base Run entry. For a Run assignment with a non-empty
        /// program path, it replaces any program entry with one named after the file and selects
        /// that.
        /// </summary>
        private void SetSelectedMultiFingerGestureQuickLaunchItem(TouchpadGestureSettings touchpadGesture)
        {
            SelectedMultiFingerGestureQuickLaunchItem = m_launchActionSelections.LastOrDefault(item =>
                    item.ActionType == (LaunchActionType)touchpadGesture.iMultiFingerPressAssignment);

            if (LaunchActionType.Run == (LaunchActionType)touchpadGesture.iMultiFingerPressAssignment)
            {
                // Reads the working copy's path, not the argument's. A null or empty path leaves
                // whatever LastOrDefault selected. If that is the base Run entry, the selection
                // handler opens the file dialog unless its guard is set, as Cancel sets it.
                string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                if (null != sFileNameOnly && !sFileNameOnly.Equals(""))
                {
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                    }

                    LaunchActionItem item = new LaunchActionItem() { Text = sFileNameOnly, ActionType = LaunchActionType.Run, Value = 1 };
                    LaunchActionSelections.Add(item);
                    SelectedMultiFingerGestureQuickLaunchItem = LaunchActionSelections[LaunchActionSelections.Count - 1];
                }
            }
        }
        /// <summary>
        /// Copies a button group into the working copy and re-selects all three button lists from
        /// the copied assignments. For any button assigned Run with a path, it rebuilds the program
        /// entry from that path. Each selection change reaches the matching OnSelected handler,
        /// which opens the file dialog only for a base Run entry not covered by its guard.
        /// </summary>
        private void RefreshClickpadButton(TouchpadButton setting)
        {
            IsButtonsOn = setting.bButtonsEnabled;
            if (null != m_buttonsView)
            {
                // Converted to slider units so the DoubleClickSpeed setter converts back to the
                // same driver value; skipped while the buttons view does not exist.
                DoubleClickSpeed = ConvertToSlider(m_buttonsView.DblClickSpeedSlider, setting.dDoubleClickSpeed, m_touchpadButton_def.dDoubleClickSpeed);
            }
            IsThreeButtonTouchpad = setting.bThreeButtonTouchpad;
            IsTwoFingerClickOn = setting.bTwoFingerClickShortcut;
            {
                // Assignments and paths are copied before selecting, because the lookups below
                // read the working copy's assignments and paths.
                m_touchpadButton.sLeftButtonExePath = setting.sLeftButtonExePath;
                m_touchpadButton.sRightButtonExePath = setting.sRightButtonExePath;
                m_touchpadButton.sMiddleButtonExePath = setting.sMiddleButtonExePath;
                m_touchpadButton.iLeftButtonAssignment = setting.iLeftButtonAssignment;
                m_touchpadButton.iRightButtonAssignment = setting.iRightButtonAssignment;
                m_touchpadButton.iMiddleButtonAssignment = setting.iMiddleButtonAssignment;
                m_touchpadButton.iTwoFingerClickActionAssignment = setting.iTwoFingerClickActionAssignment;
                // LastOrDefault lets an existing program entry, which sits last, win over the base
                // Run entry. It gives null when nothing matches, and the setter then keeps the
                // copied assignment.
                SelectedLeftButtonItem = ClickActionLeftSelections.LastOrDefault(item =>
                        item.ActionType == (ClickActionType)m_touchpadButton.iLeftButtonAssignment);

                // Example: a Run assignment with a path ending in editor.exe replaces any program
                // entry with one titled editor and selects it.
                if (ClickActionType.Run == (ClickActionType)setting.iLeftButtonAssignment)
                {
                    string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                    if (null != sFileNameOnly&& !sFileNameOnly.Equals(""))
                    {
                        // Keeps at most one program entry past the six base entries.
                        if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                        {
                            ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                        }

                        ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                        ClickActionLeftSelections.Add(item);
                        SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                    }
                }

                // Same steps for the middle button, and below for the right button.
                SelectedMiddleButtonItem = ClickActionMiddleSelections.LastOrDefault(item =>
                        item.ActionType == (ClickActionType)m_touchpadButton.iMiddleButtonAssignment);
                if (ClickActionType.Run == (ClickActionType)setting.iMiddleButtonAssignment)
                {
                    string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                    if (null != sFileNameOnly && !sFileNameOnly.Equals(""))
                    {
                        if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                        {
                            ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                        }

                        ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                        ClickActionMiddleSelections.Add(item);
                        SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                    }
                }
                SelectedRightButtonItem = ClickActionRightSelections.LastOrDefault(item =>
                        item.ActionType == (ClickActionType)m_touchpadButton.iRightButtonAssignment);
                if (ClickActionType.Run == (ClickActionType)setting.iRightButtonAssignment)
                {
                    string sFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                    if (null != sFileNameOnly && !sFileNameOnly.Equals(""))
                    {
                        if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                        {
                            ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                        }

                        ClickActionItem item = new ClickActionItem() { Text = sFileNameOnly, ActionType = ClickActionType.Run, Value = 1 };
                        ClickActionRightSelections.Add(item);
                        SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                    }
                }
            }
        }
        /// <summary>
        /// Copies a sensitivity group. IsTouchpadOn comes first, and its setter may also switch and
        /// save the buttons. Tapping, palm-guard and switch values follow, then two hidden fields.
        /// Pointer speed and touch pressure are skipped after a sensitivity Save until they change
        /// again or Default clears the flags.
        /// </summary>
        private void RefreshClickpadSensitivity(TouchpadSensitivity setting)
        {
            IsTouchpadOn = setting.bTouchpadEnable;
            if (null != m_touchpadSensitivityTappingView)
            {        
                TappingSpeed = ConvertToSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, setting.dTappingSpeed, m_touchpadSensitivity_def.dTappingSpeed);
            }
            // Also sets b2FPopupEnabled in the gesture settings through the IsTapToClickOn setter.
            IsTapToClickOn = setting.bTapToClick;
            if (null != m_touchpadSensitivitySettingsView)
            {        
                PalmBlocker = ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, setting.dTouchGuard, m_touchpadSensitivity_def.dTouchGuard);
            }
            IsPalmBlockerOn = setting.bTouchGuardTurnOn;

            // Skipped while m_bIsPointerSpeedSaved is set. For example, after a Save, a Cancel
            // that reloads other sensitivity values leaves this slider as it is.
            if(!m_bIsPointerSpeedSaved&&(null != m_touchpadSensitivitySettingsView))
            {            
                PointerSpeed = ConvertToSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, setting.dPointerSpeed, m_touchpadSensitivity_def.dPointerSpeed);
            }
            if (!m_bIsTouchPressureSaved && (null != m_touchpadSensitivitySettingsView))
            {            
                TouchPressure = ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, setting.dTouchPressure, m_touchpadSensitivity_def.dTouchPressure);
            }
            IsTapDragLockOn = setting.bDragLock;
            IsZigzagGestureOn = setting.bZigzagGesture;
            m_touchpadSensitivity.iGestures = setting.iGestures;
            m_touchpadSensitivity.iPalmDetectConfig = setting.iPalmDetectConfig;
        }

        /// <summary>
        /// enum to represent the page names
        /// </summary>
        private enum WindowTabEnum
        {
            /// <summary>
            /// The order matters: NavigateToButtons and NavigateToScrollAndZoom compare these
            /// numeric values with m_currentTabIndex to choose the slide direction, from
            /// Sensitivity at 0 to Gestures at 3.
            /// </summary>
            SensitivityView,
            ButtonsView,
            ScrollZoomView,
            GesturesView
        }
        #endregion Public Event
    }
}
