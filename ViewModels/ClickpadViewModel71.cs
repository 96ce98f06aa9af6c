/*
 * A WPF view model for a multi-page touchpad settings screen. It loads current and default
 * settings from Configuration.Instance into four working objects, exposes them as bindable
 * properties, and Save writes back the group for the current page. The constructor builds the
 * option lists first, since loading selects from them, then the views, which slider conversion
 * needs, then the change handlers, which reach into those views. Most registered changes enable
 * Save, Cancel and Default and mark the current page unsaved; Cancel reloads only unsaved pages,
 * and top-level navigation cancels first. Page changes reach the host through the
 * TransitionSubScreen event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Welberex.ElroLio.Library;
using Welberex.ElroLio.Library.Commands;
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Library.ViewModels;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;
using Welberex.ElroLio.Views.ClickpadViews71;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio.ViewModels
{
    /// <summary>
    /// Every view created here gets this instance as its DataContext. The Sensitivity, Tapping,
    /// Buttons, Scroll and Zoom, Gestures and Multi-finger pages therefore read and write the same
    /// four working setting objects, and a change made on one page stays visible on the others.
    /// </summary>
    public class ClickpadViewModel71 : ViewModel
    {
        #region Private Members
        /// <summary>
        /// The views are created once in CreateViews and kept for the object's lifetime. Getters
        /// and setters test them for null to decide whether slider conversion is possible, and
        /// during the constructor's initial load they are all still null.
        /// </summary>
        private ButtonsView m_buttonsView;
        private GesturesView m_gesturesView;
        private MultiFingerTouchGesturesView m_multiFingerTouchGesturesView;
        private ScrollAndZoomView m_scrollAndZoomView;
        private ClickpadSensitivitySettingsView m_touchpadSensitivitySettingsView;
        private ClickpadSensitivityTappingView m_touchpadSensitivityTappingView;
        /// <summary>
        /// This is the page that Save, Cancel and Default act on and that IsSaveEnabled marks as
        /// unsaved. Only the four top-level navigate methods change it, and only when the
        /// transition event has a subscriber. The tapping and multi-finger sub-pages leave it on
        /// Sensitivity or Gestures.
        /// </summary>
        private WindowTabEnum m_wCurrentPageView;

        /// <summary>
        /// Holds the last top-level tab as a number, which is compared with the target's enum value
        /// to pick the slide direction. Unlike m_wCurrentPageView, it is updated even when nobody
        /// handles the transition event.
        /// </summary>
        private int m_currentTabIndex;

        /// <summary>
        /// These are the working copies that the bindings edit. Save writes the one belonging to
        /// the current page back through Configuration.Instance.SaveTouchpadSettings, and Cancel
        /// and Default overwrite them through the Refresh methods.
        /// </summary>
        private TouchpadSensitivity m_touchpadSensitivity;
        private TouchpadButton m_touchpadButton;
        private TouchpadGestureSettings m_touchpadGestureSettings;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom;

        /// <summary>
        /// The default settings are loaded once at construction. Their slider values (double-click,
        /// palm blocker, pan scroll, pointer, scroll, tapping and pressure) are the anchors that
        /// the two conversion methods place at each slider's midpoint. The Default command fetches
        /// fresh defaults instead of reusing these objects.
        /// </summary>
        private TouchpadSensitivity m_touchpadSensitivity_def;
        private TouchpadButton m_touchpadButton_def;
        private TouchpadGestureSettings m_touchpadGestureSettings_def;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom_def;

        /// <summary>
        /// Backing fields for the three button-enable properties. Save and Cancel turn the first
        /// two off, while Default is switched back on after every command.
        /// </summary>
        private bool m_bSaveEnabled = false;
        private bool m_bCancelEnabled = false;
        private bool m_bDefaultEnabled = false;

        /// <summary>
        /// Each flag is set when a file dialog is cancelled and the selection has to fall back to a
        /// built-in action. The next SelectionChanged on the matching combo box consumes the flag
        /// and reselects from the working settings.
        /// </summary>
        private bool m_bButtonItemsUpdated = false;
        private bool m_bLButtonItemsUpdated = false;
        private bool m_bRButtonItemsUpdated = false;
        private bool m_bMButtonItemsUpdated = false;
        private bool m_bQuickLaunchItemsUpdated = false;

        /// <summary>
        /// Per-page saved flags. Save sets the flag for the current page, and enabling
        /// IsSaveEnabled clears it again. Cancel reloads a page from configuration only while its
        /// flag is false, so a Cancel straight after Save keeps the values that were just written.
        /// </summary>
        private bool m_bIsSensitivitySaved = false;
        private bool m_bIsButtonsSaved = false;
        private bool m_bIsScrollZoomSaved = false;
        private bool m_bIsGestureSaved = false;
        /// <summary>
        /// Pointer speed and touch pressure have their own flags. While a flag is set,
        /// RefreshClickpadSensitivity leaves that slider alone. Saving the Sensitivity page sets
        /// both flags, and a change to either value, or Default, clears them.
        /// </summary>
        private bool m_bIsPointerSpeedSaved = false;
        private bool m_bIsTouchPressureSaved = false;

        /// <summary>
        /// Each command is built lazily by its property getter on first read and reused afterwards,
        /// so a binding always gets the same instance.
        /// </summary>
        private DelegateCommand m_backToSensitivityCommand;
        private DelegateCommand m_cancelCommand;
        private DelegateCommand m_defaultCommand;
        private DelegateCommand m_goToTappingSettingsCommand; // for tapping page navigation
        private DelegateCommand m_navigateBackToGesturesCommand;
        private DelegateCommand m_navigateButtonsCommand;
        private DelegateCommand m_navigateGesturesCommand;
        private DelegateCommand m_navigateMultiFingerGesturesCommand;
        private DelegateCommand m_navigateScrollAndZoomCommand;
        private DelegateCommand m_navigateSensitivityCommand;
        private DelegateCommand m_saveCommand;

        /// <summary>
        /// Backing delegate for TransitionSubScreen. Every navigate method checks it for null
        /// before invoking it, so when there are no subscribers no transition is raised.
        /// </summary>
        private EventHandler<EventArgs<TransitionEventArgs>> m_eventTransitionSubScreen;

        private ObservableCollection<ScrollZoneSizeItem> m_oScrollZoneSizeSelections;
        private ObservableCollection<LaunchActionItem> m_launchActionSelections;

        /// <summary>
        /// Number of built-in entries in each click-action list, which is six. It is taken from the
        /// left list; the middle and right lists are built with the same six entries, so one count
        /// serves all three. A list longer than this holds exactly one appended program entry at
        /// its end.
        /// </summary>
        private int m_iClickActionBaseCount = 0;
        /// <summary>
        /// Counters tied to the appended program entry. Default adds one when such an entry exists,
        /// Cancel takes one back while the counter is positive, and Save removes the entry when its
        /// counter is above zero and then resets it.
        /// </summary>
        private int m_iRightButtonChangedRunRefCount = 0;
        private int m_iLeftButtonChangedRunRefCount = 0;
        private int m_iMiddleButtonChangedRunRefCount = 0;
        private int m_iMultiFingerGestureQuickLaunchRunRefCount = 0;

        /// <summary>
        /// Built-in quick-launch entry count: six, or five when Blank screen is left out. The same
        /// rule about appending one program entry applies above this count.
        /// </summary>
        private int m_iLaunchActionBaseCount = 0;
        /// <summary>
        /// Re-entry guards for the Run-selection handlers. While a guard is true, the next call
        /// that lands on the base Run entry clears it and returns without opening the file dialog.
        /// Cancel raises all the relevant guards before reloading, so restoring a Run choice does
        /// not prompt.
        /// </summary>
        private bool m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
        private bool m_bRightButtonChangedRefCount = false;
        private bool m_bLeftButtonChangedRefCount = false;
        private bool m_bMiddleButtonChangedRefCount = false;

        /// <summary>
        /// Paired guards for the sub-page moves. Each forward or back command clears the opposite
        /// flag, raises its event only while its own flag is false, and sets that flag afterwards.
        /// A repeated command therefore raises only once until the reverse move happens.
        /// </summary>
        private bool m_bSensitivityToTappingInTransit = false;
        private bool m_bTappingToSensitivityInTransit = false;
        private bool m_bGestureToMultiFingerInTransit = false;
        private bool m_bMultiFingerToGestureInTransit = false;

        /// <summary>
        /// A single dialog is shared by all four Run handlers. Each handler sets FileName and
        /// InitialDirectory before showing it, so nothing carries over between buttons.
        /// </summary>
        private OpenFileDialog m_openFileDialog;

        /// <summary>
        /// Backing fields for the combo-box selections. Their setters also copy the chosen action
        /// type into the working settings.
        /// </summary>
        private LaunchActionItem m_selectedMultiFingerGestureQuickLaunchItem;
        private ScrollZoneSizeItem m_selectedScrollZoneSizeItem;
        private ClickActionItem m_selectedMiddleButtonItem;
        private ClickActionItem m_selectedLeftButtonItem;
        private ClickActionItem m_selectedRightButtonItem;

        /// <summary>
        /// The order matters: the top-level navigate methods compare these values as tab positions.
        /// A target whose value is lower than the current tab's slides in from left to right.
        /// </summary>
        private enum WindowTabEnum
        {
            SensitivityView,
            ButtonsView,
            ScrollZoomView,
            GesturesView,
        }
        #endregion

        /// <summary>
        /// The call order is required. LoadConfigurations selects entries from the option lists, so
        /// the lists must exist first. CreateViews runs after loading, so the load stores raw
        /// values without slider conversion. RegisterPropertyChangedHandler dereferences the
        /// buttons and multi-finger views, so it has to follow CreateViews; as a result, no change
        /// handler is attached during the initial load.
        /// </summary>
        public ClickpadViewModel71()
        {
            CreateClickActionLeftSelections();
            CreateClickActionRightSelections();
            CreateClickActionMiddleSelections();
            
            CreateScrollZoneSizeSelections();
            CreateLaunchActionSelections();

            LoadConfigurations();
            CreateViews();
            RegisterPropertyChangedHandler();
        }

        /// <summary>
        /// Raised with the view to show and a slide direction. The host performs the actual
        /// transition; this class only records which page is current.
        /// </summary>
        public event EventHandler<EventArgs<TransitionEventArgs>> TransitionSubScreen
        {
            add
            {
                m_eventTransitionSubScreen += value;
            }
            remove
            {
                m_eventTransitionSubScreen -= value;
            }
        }

        /// <summary>
        /// Maps each bindable property name to a reaction. Most map to OnValueChanged. The touchpad
        /// and buttons switches first compare with the stored configuration, pointer speed and
        /// pressure also clear their saved flags, and the four action selections run the
        /// file-dialog logic. Every name must match a public property of this class.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            PropertyChangedHandler handler = new PropertyChangedHandler(this);

            #region Angular Value Changed
            RegisterHandle<double>(handler, "TappingSpeed", OnValueChanged);
            RegisterHandle<double>(handler, "PointerSpeed", OnPointerSpeedValueChanged);
            RegisterHandle<double>(handler, "TouchPressure", OnTouchPressureValueChanged);
            RegisterHandle<double>(handler, "PalmBlocker", OnValueChanged);
            #endregion

            #region Boolean Value Changed
            RegisterHandle<bool>(handler, "IsPalmBlockerOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTapDragLockOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTapToClickOn", OnValueChanged);
            // The touchpad switch has its own handler, which enables Save and Cancel only when the
            // new value differs from the stored configuration.
            RegisterHandle<bool>(handler, "IsTouchpadOn", OnTouchpadOnChanged);
            #endregion

            #region ComboBox Selections Changed
            // The three button selections and the quick-launch selection use handlers that open a
            // file dialog when the base Run entry is chosen.
            RegisterHandle<ClickActionItem>(handler, "SelectedLeftButtonItem", OnSelectedLeftButtonItemChanged);
            RegisterHandle<ClickActionItem>(handler, "SelectedRightButtonItem", OnSelectedRightButtonItemChanged);
            RegisterHandle<ClickActionItem>(handler, "SelectedMiddleButtonItem", OnSelectedMiddleButtonItemChanged);
            // The buttons switch gets the same compare-with-configuration handler as the touchpad
            // switch, because IsTouchpadOn and Save can also set it.
            RegisterHandle<bool>(handler, "IsButtonsOn", OnTouchpadButtonOnChanged);
            #endregion

            #region Double Click
            RegisterHandle<double>(handler, "DoubleClickSpeed", OnValueChanged);
            #endregion

            #region Scroll and Zoom
            RegisterHandle<bool>(handler, "IsScrollAndZoomOn", OnValueChanged);
            RegisterHandle<ScrollZoneSizeItem>(handler, "SelectedScrollZoneSizeItem", OnValueChanged);
            RegisterHandle<bool>(handler, "IsInertialScrollingScrollZoomOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsCircularScrollingOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsZoomOn", OnValueChanged);
            RegisterHandle<double>(handler, "ScrollSpeed", OnValueChanged);
            #endregion

            #region Gestures
            RegisterHandle<double>(handler, "PanScrollSpeed", OnValueChanged);
            RegisterHandle<bool>(handler, "IsGesturesOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsPanScrollingOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsInertialScrollingGesturesOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsPinchZoomOn", OnValueChanged);
            #endregion

            #region MultiFingerTouchGestures
            RegisterHandle<LaunchActionItem>(handler, "SelectedMultiFingerGestureQuickLaunchItem", OnSelectedMultiFingerGestureQuickLaunchItemChanged);
            RegisterHandle<bool>(handler, "IsQuickLaunchOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsFlickOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerSwipeUpOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerSwipeDownOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is3FingerSwipeLROn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeUpOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeDownOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is4FingerSwipeLROn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsPivotRotationOn", OnValueChanged);
            RegisterHandle<bool>(handler, "Is2FScrollReverseOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsTwoFingerClickOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsDisableNavigationInButtonZoneOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsZigzagGestureOn", OnValueChanged);
            #endregion

            #region UI Controls in tabs
            // These SelectionChanged hooks finish the fallback after a cancelled file dialog: the
            // property handler sets an ItemsUpdated flag, and the next SelectionChanged reloads
            // the selections. The null checks skip a view that does not expose the combo box.
            if(m_buttonsView.LeftButtonItemComboBox!=null)
            {
                m_buttonsView.LeftButtonItemComboBox.SelectionChanged += OnSelectedLButtonComboBoxItemChanged;
            }
            if(m_buttonsView.RightButtonItemComboBox!=null)
            {
                m_buttonsView.RightButtonItemComboBox.SelectionChanged += OnSelectedRButtonComboBoxItemChanged;
            }
            if(m_buttonsView.MiddleButtonItemComboBox!=null)
            {
                m_buttonsView.MiddleButtonItemComboBox.SelectionChanged += OnSelectedMButtonComboBoxItemChanged;
            }
            if (m_multiFingerTouchGesturesView.QuickLaunchComboBox != null)
            {
                m_multiFingerTouchGesturesView.QuickLaunchComboBox.SelectionChanged += OnSelectedComboBoxItemChanged;
            }
            #endregion
        }

        /// <summary>
        /// Consumes one pending refresh per SelectionChanged. A pending left-button reset takes
        /// priority; otherwise a pending quick-launch reset is served here as well.
        /// RefreshClickpadButton receives the working settings, whose left assignment was set to
        /// Click when the dialog was cancelled, so the refresh reselects the Click entry.
        /// </summary>
        private void OnSelectedLButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bLButtonItemsUpdated)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bLButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }
        /// <summary>
        /// Works like the left handler. A cancelled right-button dialog left the assignment at
        /// ShortcutMenu, which this refresh then reselects.
        /// </summary>
        private void OnSelectedRButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bRButtonItemsUpdated)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bRButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        } 
        /// <summary>
        /// Works like the left handler. A cancelled middle-button dialog left the assignment at
        /// MiddleButtonClick, so the refresh selects that entry again.
        /// </summary>
        private void OnSelectedMButtonComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bMButtonItemsUpdated)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bMButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        } 
        /// <summary>
        /// Attached to the quick-launch combo box. A pending quick-launch reset reloads the gesture
        /// settings, whose assignment was set to MinimizeAll after the cancelled dialog, so the
        /// Minimize all entry is selected again.
        /// </summary>
        private void OnSelectedComboBoxItemChanged(object sender, RoutedEventArgs e)
        {
            if (m_bButtonItemsUpdated)
            {
                RefreshClickpadButton(m_touchpadButton);
                m_bButtonItemsUpdated = false;
            }
            else if (m_bQuickLaunchItemsUpdated)
            {
                RefreshClickpadGestureSettings(m_touchpadGestureSettings);
                m_bQuickLaunchItemsUpdated = false;
            }
        }
        /// <summary>
        /// Builds the expression () =&gt; this.propertyName at run time, typed as Func of T, so
        /// properties can be registered by string. Expression.Property throws when no such property
        /// exists, and Expression.Lambda throws when T does not match the property's type.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, string propertyName, Action<object> action)
        {
            handler.RegisterHandler<T>(System.Linq.Expressions.Expression.Lambda<Func<T>>(
                          System.Linq.Expressions.Expression.Property(
                          System.Linq.Expressions.Expression.Constant(this, typeof(ClickpadViewModel71)), propertyName), new System.Linq.Expressions.ParameterExpression[0]), action);
            
        }
        
        /// <summary>
        /// Enables all three buttons. Enabling IsSaveEnabled also clears the saved flag of the
        /// current page, so Cancel will reload it. That flag belongs to whichever page is current,
        /// not necessarily the page that owns the changed property.
        /// </summary>
        private void OnValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Compares the working buttons switch with Configuration.Instance.CurrentTouchpadButton.
        /// Only a real difference enables Save and Cancel; switching back to the stored value
        /// leaves them as they were. Default is enabled either way.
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
        /// Same compare-first rule as the buttons switch, applied to the touchpad enable flag in
        /// the sensitivity settings.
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
        /// Besides enabling the buttons, clears the pointer-speed saved flag so that a later
        /// refresh may move that slider again.
        /// </summary>
        private void OnPointerSpeedValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsPointerSpeedSaved = false;
        }

        /// <summary>
        /// Clears the touch-pressure saved flag so that a later refresh may move that slider again.
        /// </summary>
        private void OnTouchPressureValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
            m_bIsTouchPressureSaved = false;
        }

        /// <summary>
        /// Choosing the list's own Run entry opens the file dialog. Appended program entries carry
        /// Value 1 and skip this, as do all other actions, which only enable the buttons. On OK the
        /// path is stored and the single appended entry is replaced with one named after the file,
        /// so Calc.exe becomes Calc. On cancel the entry and path are dropped and the assignment
        /// falls back to Click.
        /// </summary>
        private void OnSelectedLeftButtonItemChanged(object obj)
        {
            if (SelectedLeftButtonItem != null)
            {
                if ((SelectedLeftButtonItem.ActionType == ClickActionType.Run) && (SelectedLeftButtonItem.Value == 0))
                {
                    // Guards against re-entry: removing entries and selecting below can bring the
                    // selection back here, and this early return prevents a second dialog. The
                    // guard is cleared here, so it suppresses only one nested call.
                    if (m_bLeftButtonChangedRefCount == true)
                    {
                        m_bLeftButtonChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string lastSelectedDir, lastSelectedFile;
                        // Seeds the dialog with the previous program only if that file still
                        // exists; otherwise both fields are empty.
                        if (System.IO.File.Exists(m_touchpadButton.sLeftButtonExePath))
                        {
                            lastSelectedDir = System.IO.Path.GetDirectoryName(m_touchpadButton.sLeftButtonExePath);
                            lastSelectedFile = System.IO.Path.GetFileName(m_touchpadButton.sLeftButtonExePath);
                        }
                        else
                        {
                            lastSelectedDir = System.String.Empty;
                            lastSelectedFile = System.String.Empty;
                        }
                        m_openFileDialog.FileName = lastSelectedFile;
                        m_openFileDialog.InitialDirectory = lastSelectedDir;
                        // ShowDialog returns a nullable bool, and GetValueOrDefault treats both
                        // null and false as cancel.
                        if (m_openFileDialog.ShowDialog().GetValueOrDefault())
                        {
                            m_touchpadButton.sLeftButtonExePath = m_openFileDialog.FileName;
                            string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                            // At most one appended entry is kept, so the previous program entry is
                            // removed before the new one is added.
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                // first change to true and then remove
                                m_bLeftButtonChangedRefCount = true;
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            m_bLeftButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem()
                            {
                                Text = sItemName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionLeftSelections.Add(item);
                            // Selecting the new last entry sets the assignment to Run through the
                            // property setter. Its Value of 1 keeps a re-entered call away from
                            // the dialog.
                            SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                        }
                        else // cancel
                        {
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;  // first change to true and then remove
                                m_touchpadButton.sLeftButtonExePath = "";
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            // The selection still points at the base Run entry at this point. This
                            // flag asks the left combo box's next SelectionChanged to refresh from
                            // the working settings, which now hold Click.
                            m_bLButtonItemsUpdated = true;
                            m_touchpadButton.iLeftButtonAssignment = (int)ClickActionType.Click;
                            m_bLeftButtonChangedRefCount = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        // On any exception, such as a path rejected by the Path helpers, the path
                        // is cleared and index 0, the Click entry, is selected.
                        m_touchpadButton.sLeftButtonExePath = System.String.Empty;
                        SelectedLeftButtonItem = ClickActionLeftSelections[0];
                    }
                }
                // Cleared after every completed pass, so a guard raised inside this call does not
                // suppress a later, separate Run choice.
                m_bLeftButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }
        /// <summary>
        /// Follows the same flow as the left handler but uses the middle path. Cancel falls back to
        /// MiddleButtonClick, and an exception selects index 2, which
        /// CreateClickActionMiddleSelections fills with the Middle button click entry.
        /// </summary>
        private void OnSelectedMiddleButtonItemChanged(object obj)
        {
            if (SelectedMiddleButtonItem != null)
            {
                if ((SelectedMiddleButtonItem.ActionType == ClickActionType.Run) && (SelectedMiddleButtonItem.Value == 0))
                {
                    if (m_bMiddleButtonChangedRefCount == true)
                    {
                        m_bMiddleButtonChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string lastSelectedDir, lastSelectedFile;
                        if (System.IO.File.Exists(m_touchpadButton.sMiddleButtonExePath))
                        {
                            lastSelectedDir = System.IO.Path.GetDirectoryName(m_touchpadButton.sMiddleButtonExePath);
                            lastSelectedFile = System.IO.Path.GetFileName(m_touchpadButton.sMiddleButtonExePath);
                        }
                        else
                        {
                            lastSelectedDir = System.String.Empty;
                            lastSelectedFile = System.String.Empty;
                        }
                        m_openFileDialog.FileName = lastSelectedFile;
                        m_openFileDialog.InitialDirectory = lastSelectedDir;
                        // The dialog was seeded above from the middle path, so reopening it shows
                        // the program chosen last time.
                        if (m_openFileDialog.ShowDialog().GetValueOrDefault())
                        {
                            m_touchpadButton.sMiddleButtonExePath = m_openFileDialog.FileName;
                            string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                // first change to true and then remove
                                m_bMiddleButtonChangedRefCount = true;
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            m_bMiddleButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem()
                            {
                                Text = sItemName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionMiddleSelections.Add(item);
                            SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                        }
                        else // cancel
                        {
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                // first change to true and then remove
                                m_bMiddleButtonChangedRefCount = true;
                                m_touchpadButton.sMiddleButtonExePath = "";
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            // The middle combo box's next SelectionChanged consumes this flag and
                            // reselects the MiddleButtonClick entry from the working settings.
                            m_bMButtonItemsUpdated = true;
                            m_touchpadButton.iMiddleButtonAssignment = (int)ClickActionType.MiddleButtonClick;
                            m_bMiddleButtonChangedRefCount = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        m_touchpadButton.sMiddleButtonExePath = System.String.Empty;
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
        /// Applies the button-handler pattern to the quick-launch choice, using the gesture
        /// settings' exe path. Cancel falls back to MinimizeAll and sets
        /// m_bQuickLaunchItemsUpdated, which any of the four combo hooks will consume. An exception
        /// selects index 0, which is Minimize all whether or not Blank screen is listed.
        /// </summary>
        private void OnSelectedMultiFingerGestureQuickLaunchItemChanged(object obj)
        {
            if (SelectedMultiFingerGestureQuickLaunchItem != null)
            {
                if ((SelectedMultiFingerGestureQuickLaunchItem.ActionType == LaunchActionType.Run) && (SelectedMultiFingerGestureQuickLaunchItem.Value == 0))
                {
                    if (m_bMultiFingerGestureQuickLaunchChangedRefCount == true)
                    {
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string lastSelectedDir, lastSelectedFile;
                        if (System.IO.File.Exists(m_touchpadGestureSettings.sMultiFingerPressExePathString))
                        {
                            lastSelectedDir = System.IO.Path.GetDirectoryName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            lastSelectedFile = System.IO.Path.GetFileName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                        }
                        else
                        {
                            lastSelectedDir = System.String.Empty;
                            lastSelectedFile = System.String.Empty;
                        }
                        m_openFileDialog.FileName = lastSelectedFile;
                        m_openFileDialog.InitialDirectory = lastSelectedDir;
                        if (m_openFileDialog.ShowDialog().GetValueOrDefault())
                        {
                            m_touchpadGestureSettings.sMultiFingerPressExePathString = m_openFileDialog.FileName;
                            string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            // The launch list has its own base count, because Blank screen may be
                            // missing and its length can differ from the click lists.
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                // first change to true and then remove
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                            LaunchActionItem item = new LaunchActionItem()
                            {
                                Text = sItemName,
                                ActionType = LaunchActionType.Run,
                                Value = 1
                            };
                            LaunchActionSelections.Add(item);
                            SelectedMultiFingerGestureQuickLaunchItem = LaunchActionSelections[LaunchActionSelections.Count - 1];
                        }
                        else // cancel
                        {
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                // first change to true and then remove
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                m_touchpadGestureSettings.sMultiFingerPressExePathString = "";
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }
                            m_bQuickLaunchItemsUpdated = true;
                            m_touchpadGestureSettings.iMultiFingerPressAssignment = (int)LaunchActionType.MinimizeAll;
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        m_touchpadGestureSettings.sMultiFingerPressExePathString = System.String.Empty;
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
        /// The right-button version of the same handler. Cancel falls back to ShortcutMenu, and an
        /// exception selects index 1, the Shortcut menu entry.
        /// </summary>
        private void OnSelectedRightButtonItemChanged(object obj)
        {
            if (SelectedRightButtonItem != null)
            {
                if ((SelectedRightButtonItem.ActionType == ClickActionType.Run) && (SelectedRightButtonItem.Value == 0))
                {
                    if (m_bRightButtonChangedRefCount == true)
                    {
                        m_bRightButtonChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string lastSelectedDir, lastSelectedFile;
                        if (System.IO.File.Exists(m_touchpadButton.sRightButtonExePath))
                        {
                            lastSelectedDir = System.IO.Path.GetDirectoryName(m_touchpadButton.sRightButtonExePath);
                            lastSelectedFile = System.IO.Path.GetFileName(m_touchpadButton.sRightButtonExePath);
                        }
                        else
                        {
                            lastSelectedDir = System.String.Empty;
                            lastSelectedFile = System.String.Empty;
                        }
                        m_openFileDialog.FileName = lastSelectedFile;
                        m_openFileDialog.InitialDirectory = lastSelectedDir;
                        if (m_openFileDialog.ShowDialog().GetValueOrDefault())
                        {
                            m_touchpadButton.sRightButtonExePath = m_openFileDialog.FileName;
                            string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                // first change to true and then remove
                                m_bRightButtonChangedRefCount = true;
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            m_bRightButtonChangedRefCount = true;
                            ClickActionItem item = new ClickActionItem()
                            {
                                Text = sItemName,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionRightSelections.Add(item);
                            SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                        }
                        else // cancel
                        {
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                // first change to true and then remove
                                m_bRightButtonChangedRefCount = true;
                                m_touchpadButton.sRightButtonExePath = "";
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            m_bRButtonItemsUpdated = true;
                            m_touchpadButton.iRightButtonAssignment = (int)ClickActionType.ShortcutMenu;
                            m_bRightButtonChangedRefCount = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        m_touchpadButton.sRightButtonExePath = System.String.Empty;
                        SelectedRightButtonItem = ClickActionRightSelections[1];
                    }
                }
                m_bRightButtonChangedRefCount = false;
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Reads the working and default settings, then pushes each working object through its
        /// Refresh method. No views exist yet, so slider values pass through unconverted. The
        /// Refresh calls mainly fill in the selections, which includes appending a program entry
        /// when an assignment is Run with a non-empty path.
        /// </summary>
        private void LoadConfigurations()
        {
            m_touchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
            m_touchpadButton = Configuration.Instance.GetTouchpadButtonSettings();
            m_touchpadGestureSettings = Configuration.Instance.GetTouchpadGestureSettings();
            m_touchpadScrollAndZoom = Configuration.Instance.GetTouchpadScrollAndZoom();

            // The defaults are loaded before any Refresh call because the slider conversions
            // inside those methods read them.
            m_touchpadSensitivity_def = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
            m_touchpadButton_def = Configuration.Instance.GetDefaultTouchpadButtonSettings();
            m_touchpadGestureSettings_def = Configuration.Instance.GetDefaultTouchpadGestureSettings();
            m_touchpadScrollAndZoom_def = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();

            // Each Refresh is handed the very object it writes into, so its property assignments
            // store the same values again. The useful effect is selecting the matching list
            // entries and appending program entries.
            RefreshClickpadGestureSettings(m_touchpadGestureSettings);
            RefreshClickpadButton(m_touchpadButton);
            RefreshClickpadScrollAndZoom(m_touchpadScrollAndZoom);
            RefreshClickpadSensitivity(m_touchpadSensitivity);
        }

        /// <summary>
        /// Builds the quick-launch options in a fixed order, with Minimize all first and Run last,
        /// and then records the built-in count. Entries are created without a Value, which
        /// distinguishes the base Run entry from appended program entries, which get Value 1.
        /// </summary>
        private void CreateLaunchActionSelections()
        {
            LaunchActionSelections = new ObservableCollection<LaunchActionItem>();

            LaunchActionItem eMinimizeAll = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MinimizeAll"),
                ActionType = LaunchActionType.MinimizeAll
            };
            LaunchActionSelections.Add(eMinimizeAll);

            LaunchActionItem eBlankScreen = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Blankscreen"),
                ActionType = LaunchActionType.BlankScreen
            };
            // Blank screen is left out when the configuration asks for that, which shifts the
            // later entries down by one. The handlers only ever pick index 0 by position, and that
            // is unaffected.
            if (!Configuration.Instance.IsCPLNoBlankScreen())
            {
                LaunchActionSelections.Add(eBlankScreen);
            }

            LaunchActionItem eLockComputer = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_LockComputer"),
                ActionType = LaunchActionType.LockComputer
            };

            LaunchActionSelections.Add(eLockComputer);

            LaunchActionItem eDefaultWeb = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultWeb"),
                ActionType = LaunchActionType.DefaultWeb
            };

            LaunchActionSelections.Add(eDefaultWeb);

            LaunchActionItem eDefaultMail = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultMail"),
                ActionType = LaunchActionType.DefaultMail
            };

            LaunchActionSelections.Add(eDefaultMail);

            LaunchActionItem eRun = new LaunchActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = LaunchActionType.Run
            };

            LaunchActionSelections.Add(eRun);

            // Anything beyond this count is the single appended program entry.
            m_iLaunchActionBaseCount = LaunchActionSelections.Count;
        }

        /// <summary>
        /// Creates every page once, each bound to this instance, records Sensitivity as both the
        /// current tab index and the current page, and builds the shared file dialog.
        /// </summary>
        private void CreateViews()
        {
            m_touchpadSensitivitySettingsView = new ClickpadSensitivitySettingsView{ DataContext = this };
            m_touchpadSensitivityTappingView = new ClickpadSensitivityTappingView { DataContext = this };
            m_buttonsView = new ButtonsView { DataContext = this };
            m_scrollAndZoomView = new ScrollAndZoomView { DataContext = this };
            m_gesturesView = new GesturesView { DataContext = this };
            m_multiFingerTouchGesturesView = new MultiFingerTouchGesturesView { DataContext = this };

            // Default is available from the start; Save and Cancel stay off until something
            // changes.
            IsDefaultEnabled = true;
            // CurrentView is an auto-property with no change notification, so it only supplies the
            // first view. Later pages arrive through TransitionSubScreen.
            CurrentView = m_touchpadSensitivitySettingsView;

            m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            m_wCurrentPageView = WindowTabEnum.SensitivityView;

            // The filter offers programs, shortcuts or any file. Because DereferenceLinks is
            // false, choosing a .lnk returns the shortcut's own path rather than its target.
            m_openFileDialog = new OpenFileDialog
            {
                Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*",
                DereferenceLinks	 = false
            };
        }

        /// <summary>
        /// Three zone sizes. RefreshClickpadScrollAndZoom selects the entry whose Type equals the
        /// stored ZoneSize.
        /// </summary>
        private void CreateScrollZoneSizeSelections()
        {
            ScrollZoneSizeSelections = new ObservableCollection<ScrollZoneSizeItem>();

            ScrollZoneSizeItem eNarrow = new ScrollZoneSizeItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Narrow"),
                Type = ScrollZoneSizeType.Narrow
            };

            ScrollZoneSizeSelections.Add(eNarrow);

            ScrollZoneSizeItem eNormal = new ScrollZoneSizeItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Normal"),
                Type = ScrollZoneSizeType.Normal
            };

            ScrollZoneSizeSelections.Add(eNormal);

            ScrollZoneSizeItem eWide = new ScrollZoneSizeItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Wide"),
                Type = ScrollZoneSizeType.Wide
            };

            ScrollZoneSizeSelections.Add(eWide);
        }

        /// <summary>
        /// Six entries in the same order as the left and right lists: Click, Shortcut menu, Middle
        /// button click, Double click, Run and Do nothing. The fallback indices used in the Run
        /// exception handlers depend on this order.
        /// </summary>
        private void CreateClickActionMiddleSelections()
        {

            ClickActionMiddleSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem eItemClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionMiddleSelections.Add(eItemClick);

            ClickActionItem eItemShortcutMenu = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionMiddleSelections.Add(eItemShortcutMenu);

            ClickActionItem eItemMidClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionMiddleSelections.Add(eItemMidClick);

            ClickActionItem eItemDoubleClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionMiddleSelections.Add(eItemDoubleClick);

            ClickActionItem eItemRun = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionMiddleSelections.Add(eItemRun);

            ClickActionItem eItemDoNothing = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionMiddleSelections.Add(eItemDoNothing);

        }

        /// <summary>
        /// Same content as the other two click lists. Each list is a separate collection so that
        /// each combo box can hold its own appended program entry.
        /// </summary>
        private void CreateClickActionRightSelections()
        {

            ClickActionRightSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem eItemClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionRightSelections.Add(eItemClick);

            ClickActionItem eItemShortcutMenu = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionRightSelections.Add(eItemShortcutMenu);

            ClickActionItem eItemMidClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionRightSelections.Add(eItemMidClick);

            ClickActionItem eItemDoubleClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionRightSelections.Add(eItemDoubleClick);

            ClickActionItem eItemRun = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionRightSelections.Add(eItemRun);

            ClickActionItem eItemDoNothing = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionRightSelections.Add(eItemDoNothing);

        }

        /// <summary>
        /// Built first in the constructor; its final count becomes the shared base count for all
        /// three click lists.
        /// </summary>
        private void CreateClickActionLeftSelections()
        {

            ClickActionLeftSelections = new ObservableCollection<ClickActionItem>();

            ClickActionItem eItemClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };

            ClickActionLeftSelections.Add(eItemClick);

            ClickActionItem eItemShortcutMenu = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };

            ClickActionLeftSelections.Add(eItemShortcutMenu);

            ClickActionItem eItemMidClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };

            ClickActionLeftSelections.Add(eItemMidClick);

            ClickActionItem eItemDoubleClick = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };

            ClickActionLeftSelections.Add(eItemDoubleClick);

            ClickActionItem eItemRun = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };

            ClickActionLeftSelections.Add(eItemRun);

            ClickActionItem eItemDoNothing = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };

            ClickActionLeftSelections.Add(eItemDoNothing);

            m_iClickActionBaseCount = ClickActionLeftSelections.Count;

        }

        /// <summary>
        /// Maps a slider position to a driver value so that the slider midpoint stands for the
        /// default. The lower half maps linearly onto Minimum to default, and the upper half onto
        /// default to Maximum. Example with Minimum 0, Maximum 10 and default 3: position 7.5 gives
        /// (7.5-5)*(10-3)/5+3 = 6.5, position 2.5 gives 2.5*3/5 = 1.5, and position 5 gives 3.
        /// </summary>
        private double ConvertFromSlider(Slider TargetSlider, double dSliderValue, double dDefValue)
        {
            if (TargetSlider != null)
            {
                double dMax = TargetSlider.Maximum;
                double dMin = TargetSlider.Minimum;
                double dMid = ((dMax + dMin) / 2);
                double dRange = ((dMax - dMin) / 2);
                // When Minimum equals Maximum, the divisions below would divide by zero, so the
                // slider's single value is returned instead.
                if (dRange == 0)
                {
                    return dMax;
                }

                // When the default sits at either end, one half of the mapping would be empty, so
                // the position is used unchanged.
                if ((dDefValue == dMax) || (dDefValue == dMin))
                { 
                    return dSliderValue; 
                }
                else
                {
                    if (dSliderValue > dMid)
                    {
                        return (dSliderValue - dMid) * (dMax - dDefValue) / (dRange) + dDefValue;
                    }
                    else if (dSliderValue < dMid)
                    {
                        return (dSliderValue - dMin) * (dDefValue - dMin) / (dRange) + dMin;
                    }
                    else
                    {
                        return dDefValue;
                    }
                }
            }
            // With no slider, the default is returned whatever the input, so a setter that reaches
            // this line stores the default.
            return dDefValue;
        }

        /// <summary>
        /// The inverse of ConvertFromSlider: driver values above the default spread over the upper
        /// half of the slider, and values below it over the lower half. With the same slider, from
        /// 0 to 10 with default 3, driver 6.5 gives (6.5-3)*5/7+5 = 7.5 and driver 1.5 gives
        /// 1.5*5/3 = 2.5, the positions that produced them. Results are not clamped to the slider's
        /// range.
        /// </summary>
        private double ConvertToSlider(Slider TargetSlider, double dDriverValue, double dDefValue)
        {
            if (TargetSlider != null)
            {
                double dMax = TargetSlider.Maximum;
                double dMin = TargetSlider.Minimum;
                double dMid = ((dMax + dMin) / 2);
                double dRange = ((dMax - dMin) / 2);

                // Applies the same end-default rule as ConvertFromSlider, which keeps the two
                // methods inverse to each other.
                if ((dDefValue == dMax) || (dDefValue == dMin))
                { 
                    return dDriverValue;
                }
                else
                {
                    if (dDriverValue > dDefValue)
                    {
                        return (dDriverValue - dDefValue) * (dRange) / (dMax - dDefValue) + dMid;
                    }
                    else if (dDriverValue < dDefValue)
                    {
                        return (dDriverValue - dMin) * (dRange) / (dDefValue - dMin) + dMin;
                    }
                    else
                    {
                        return dMid;
                    }
                }
            }
            // With no slider, the default comes back rather than the driver value.
            return dDefValue;
        }

        #region Properties
        public DelegateCommand BackToSensitivityCommand
        {
            get
            {
                if (m_backToSensitivityCommand == null)
                {
                    m_backToSensitivityCommand = new DelegateCommand(BackToSensitivity);
                }
                return m_backToSensitivityCommand;
            }
        }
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
        /// Replacing the whole collection raises a change notification. Adding or removing entries
        /// relies on ObservableCollection's own notifications.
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
                RaisePropertyChanged<ObservableCollection<LaunchActionItem>>("LaunchActionSelections");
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
                RaisePropertyChanged<ObservableCollection<ScrollZoneSizeItem>>("ScrollZoneSizeSelections");
            }

        }
        /// <summary>
        /// Auto-properties without change notification; they are assigned once in the constructor,
        /// before any view binds to them.
        /// </summary>
        public ObservableCollection<ClickActionItem> ClickActionLeftSelections { get; set; }
        public ObservableCollection<ClickActionItem> ClickActionMiddleSelections { get; set; }
        public ObservableCollection<ClickActionItem> ClickActionRightSelections { get; set; }

        public FrameworkElement CurrentView { get; set; }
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

        //Buttons tab
        public double DoubleClickSpeed
        {
            // Reads convert the stored driver value to a slider position, with the default at the
            // midpoint, once the buttons view exists. Before that, the raw value is returned.
            get
            {
                if (m_buttonsView == null)
                {
                    return m_touchpadButton.dDoubleClickSpeed;
                }
                else
                {
                    return ConvertToSlider(m_buttonsView.DblClickSpeedSlider, 
                                        m_touchpadButton.dDoubleClickSpeed, m_touchpadButton_def.dDoubleClickSpeed);
                }
            }
            // Converts the position back before storing it, and raises a change only when the
            // stored value actually differs. The other slider properties raise a change every
            // time.
            set
            {
                if (m_buttonsView == null)
                {
                    if (m_touchpadButton.dDoubleClickSpeed != value)
                    {
                        m_touchpadButton.dDoubleClickSpeed = value;
                        RaisePropertyChanged<double>("DoubleClickSpeed");
                    }
                }
                else
                {
                    double dConvertedValue = ConvertFromSlider(m_buttonsView.DblClickSpeedSlider, value,
                                                            m_touchpadButton_def.dDoubleClickSpeed);
                    if (m_touchpadButton.dDoubleClickSpeed != dConvertedValue)
                    {
                        m_touchpadButton.dDoubleClickSpeed = dConvertedValue;
                        RaisePropertyChanged<double>("DoubleClickSpeed");
                    }
                }
            }
                
        }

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
        /// Writes straight into the working button settings. IsTouchpadOn and Save also set this
        /// switch to keep the buttons in step with the touchpad.
        /// </summary>
        public bool IsButtonsOn
        {
            get
            {
                return m_touchpadButton.bButtonsEnabled;
            }
            set
            {
                m_touchpadButton.bButtonsEnabled = value;
                RaisePropertyChanged<bool>("IsButtonsOn");
            }
        }

        /// <summary>
        /// Stored in the button settings, so Save writes it only when the Buttons page is current,
        /// even though its handler is registered with the multi-finger group.
        /// </summary>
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
        /// Read from configuration on every access. It controls whether the disable-navigation
        /// checkbox is shown.
        /// </summary>
        public bool IsDisableNavigationInButtonZoneUIShow
        {
            get
            {
                return Configuration.Instance.IsUIWithDisableNavigationInButtonZoneCheckbox();
            }
        }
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
        /// Circular and inertial scrolling on the scroll-and-zoom page exclude each other.
        /// Switching circular scrolling from off to on also switches inertial scrolling off and
        /// notifies that change. Turning circular off, or setting it on when it is already on,
        /// leaves inertial alone.
        /// </summary>
        public bool IsCircularScrollingOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bCircularScrollingOn;
            }
            set
            {
                if (!m_touchpadScrollAndZoom.bCircularScrollingOn)
                {
                    if (value)
                    {
                        m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = !value;
                        RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
                    }
                }
                m_touchpadScrollAndZoom.bCircularScrollingOn = value;
                RaisePropertyChanged<bool>("IsCircularScrollingOn"); 
            }
                
        }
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
        /// The three- and four-finger swipe switches map one to one onto the gesture settings.
        /// RefreshClickpadGestureSettings sets them through these properties and then once more
        /// directly.
        /// </summary>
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
        /// Derived: true only when both the four-finger left-right capability flag and the gestures
        /// master switch are set. It has no setter, so IsGesturesOn raises its change notification
        /// as well.
        /// </summary>
        public bool Is4FingerSwipeLREnabled
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeLREnabled && m_touchpadGestureSettings.bGesturesEnabled;
            }
        }

        //Gestures tab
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
        /// Mirrors the rule in IsCircularScrollingOn. RefreshClickpadScrollAndZoom assigns circular
        /// first and inertial second. So if the source had both on and the working object both off,
        /// circular turns on, then inertial turns on and clears it, and only inertial remains on.
        /// </summary>
        public bool IsInertialScrollingScrollZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            }
            set
            {
                if (!m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn)
                {
                    if (value)
                    {
                        m_touchpadScrollAndZoom.bCircularScrollingOn = !value;
                        RaisePropertyChanged<bool>("IsCircularScrollingOn");
                    }
                }
                m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = value;
                RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn"); 
            }
                
        }
        public bool IsPalmBlockerOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchGuardTurnOn;
            }
            set
            {
                m_touchpadSensitivity.bTouchGuardTurnOn = value;
                RaisePropertyChanged<bool>("IsPalmBlockerOn");
            }
        }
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
        /// <summary>
        /// Enabling Save also marks the current page as unsaved, which lets Cancel reload it and
        /// lets navigation discard it. Disabling Save leaves the saved flags alone. Sub-pages count
        /// as their parent page: a tapping change marks Sensitivity, and a multi-finger change
        /// marks Gestures.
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
                if (m_bSaveEnabled)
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
                        default:
                            break;      
                    }
                }
                RaisePropertyChanged<bool>("IsSaveEnabled");
            }
        }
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

        /// <summary>
        /// Stored in the sensitivity settings, so Save writes it only when the Sensitivity page is
        /// current.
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
                RaisePropertyChanged<bool>("IsZigzagGestureOn");
            }
        }

        /// <summary>
        /// Read from configuration on every access and never cached here.
        /// </summary>
        public bool IsZigzagGestureUIEnable
        {
            get
            {
                return Configuration.Instance.IsTouchpadUIWithZigzagGesture();
            }
        }

        /// <summary>
        /// Reads always report false. The setter still stores the value in the working button
        /// settings, so RefreshClickpadButton carries the stored flag through to Save.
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
                RaisePropertyChanged<bool>("IsThreeButtonTouchpad");
            }
        }
        /// <summary>
        /// Besides storing the switch, keeps the buttons switch in step, but only when the new
        /// value already matches what configuration holds. One example is
        /// RefreshClickpadSensitivity applying values read from configuration. A change that
        /// differs from storage only updates the working object.
        /// </summary>
        public bool IsTouchpadOn
        {
            get
            {
                return m_touchpadSensitivity.bTouchpadEnable;
            }
            set
            {
                m_touchpadSensitivity.bTouchpadEnable = value;

                // A fresh read of the stored sensitivity settings, used only to compare the enable
                // flag.
                TouchpadSensitivity sTouchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();

                // Turning off while storage already says off: the buttons are switched off and
                // saved at once, and bDisabledByTouchpad is set after the save to record the
                // reason they are off.
                if (!value) //turn off
                {
                    if (!sTouchpadSensitivity.bTouchpadEnable)
                    {
                        IsButtonsOn = value;
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = true;
                    }
                }
                else
                {
                    // Turning on while storage already says on: the buttons are re-enabled and
                    // saved only if the touchpad had switched them off, and then the marker is
                    // cleared. Buttons switched off any other way stay off.
                    if (sTouchpadSensitivity.bTouchpadEnable)
                    {
                        if (m_touchpadButton.bDisabledByTouchpad)
                        {
                            IsButtonsOn = value;
                            Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                            m_bIsButtonsSaved = true;
                            m_touchpadButton.bDisabledByTouchpad = false;
                        }
                    }
                }
                RaisePropertyChanged<bool>("IsTouchpadOn");
            }
        }

        //Scroll and zoom tab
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
        /// An inverted view of b2FScrollReversed: the checkbox reads true when the model flag is
        /// false, and the setter stores the negation.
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

        // sensitivity
        public double PalmBlocker
        {
            // Shown through the palm-blocker slider with the default at its midpoint once the
            // sensitivity view exists; before that, the raw value is returned.
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dTouchGuard;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, 
                                        m_touchpadSensitivity.dTouchGuard, m_touchpadSensitivity_def.dTouchGuard);
                }
            }
            // Without the sensitivity view, the value is taken to be a driver value already. A
            // change is raised in both cases.
            set
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dTouchGuard = value;
                }
                else
                {
                    m_touchpadSensitivity.dTouchGuard = ConvertFromSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider,
                                                                        value, m_touchpadSensitivity_def.dTouchGuard);
                }
                RaisePropertyChanged<double>("PalmBlocker");
            }
                
        }

        // gestures
        public double PanScrollSpeed 
        {
            // Converted against the gestures page's slider and the gesture defaults; before that
            // view exists, the raw value is returned.
            get 
            {
                if (m_gesturesView == null)
                {
                    return m_touchpadGestureSettings.dPanScrollSpeed;
                }
                else
                {
                    return ConvertToSlider(m_gesturesView.PanScrollSpeedSlider, 
                                        m_touchpadGestureSettings.dPanScrollSpeed, m_touchpadGestureSettings_def.dPanScrollSpeed);
                }
            }
            set 
            {
                if (m_gesturesView == null)
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = value;
                }
                else
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = ConvertFromSlider(m_gesturesView.PanScrollSpeedSlider,
                                                                                value, m_touchpadGestureSettings_def.dPanScrollSpeed);
                }
                RaisePropertyChanged<double>("PanScrollSpeed");
            }
                
        }

        // sensitivity
        public double PointerSpeed
        {
            // Uses the pointer-speed slider on the sensitivity page. Its saved flag decides
            // whether RefreshClickpadSensitivity may overwrite this value.
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dPointerSpeed;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, 
                                        m_touchpadSensitivity.dPointerSpeed, m_touchpadSensitivity_def.dPointerSpeed);
                }
            }
            set
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dPointerSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dPointerSpeed = ConvertFromSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider,
                                                                            value, m_touchpadSensitivity_def.dPointerSpeed);
                }
                RaisePropertyChanged<double>("PointerSpeed");
            }
                
        }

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

        // scroll and zoom
        public double ScrollSpeed 
        {
            // Converted against the scroll-and-zoom page's slider and the scroll-and-zoom
            // defaults.
            get 
            {
                if (m_scrollAndZoomView == null)
                {
                    return m_touchpadScrollAndZoom.dScrollSpeed;
                }
                else
                {
                    return ConvertToSlider(m_scrollAndZoomView.ScrollSpeedSlider, 
                                        m_touchpadScrollAndZoom.dScrollSpeed, m_touchpadScrollAndZoom_def.dScrollSpeed);
                }
            }
            set 
            {
                if (m_scrollAndZoomView == null)
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = value;
                }
                else
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = ConvertFromSlider(m_scrollAndZoomView.ScrollSpeedSlider,
                                                                            value, m_touchpadScrollAndZoom_def.dScrollSpeed);
                }
                RaisePropertyChanged<double>("ScrollSpeed");
            }
                
        }
        public ClickActionItem SelectedLeftButtonItem
        {
            get 
            {
                return m_selectedLeftButtonItem;
                
            }
            // Stores the item and, when it is not null, copies its action type into the working
            // left assignment. A null selection keeps the previous assignment.
            set 
            { 
                m_selectedLeftButtonItem = value;
                if (value != null)
                {
                    m_touchpadButton.iLeftButtonAssignment = (int)value.ActionType; 
                }
                RaisePropertyChanged<ClickActionItem>("SelectedLeftButtonItem");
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
                if (value != null)
                {
                    m_touchpadButton.iMiddleButtonAssignment = (int)value.ActionType; 
                }
                RaisePropertyChanged<ClickActionItem>("SelectedMiddleButtonItem");
            }
        }
        public LaunchActionItem SelectedMultiFingerGestureQuickLaunchItem
        {
            get
            {
                return m_selectedMultiFingerGestureQuickLaunchItem;
            }
            // Unlike the button selections, a null value is ignored entirely and the previous item
            // and assignment are kept; a change notification is still raised.
            set
            {
                if (value != null)
                {
                    m_selectedMultiFingerGestureQuickLaunchItem = value;
                    m_touchpadGestureSettings.iMultiFingerPressAssignment = (int)value.ActionType;
                }
                RaisePropertyChanged<LaunchActionItem>("SelectedMultiFingerGestureQuickLaunchItem");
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
                if (value != null)
                {
                    m_touchpadButton.iRightButtonAssignment = (int)value.ActionType;
                }
                RaisePropertyChanged<ClickActionItem>("SelectedRightButtonItem");
            }
        }

        public ScrollZoneSizeItem SelectedScrollZoneSizeItem
        {
            get 
            {
                return m_selectedScrollZoneSizeItem;
                
            }
            // Reads value.Type without a null test, so it needs a non-null item.
            // RefreshClickpadScrollAndZoom passes the entry whose Type matches the stored
            // ZoneSize.
            set 
            { 
                m_selectedScrollZoneSizeItem = value;
                m_touchpadScrollAndZoom.ZoneSize = value.Type;
                RaisePropertyChanged<ScrollZoneSizeItem>("SelectedScrollZoneSizeItem"); 
            }
                
        }

        // tapping
        public double TappingSpeed
        {
            // The tapping slider lives on the tapping sub-page, so the conversion uses that view's
            // slider together with the sensitivity defaults.
            get
            {
                if (m_touchpadSensitivityTappingView == null)
                {
                    return m_touchpadSensitivity.dTappingSpeed;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, 
                                        m_touchpadSensitivity.dTappingSpeed, m_touchpadSensitivity_def.dTappingSpeed);
                }
            }
            set
            {
                if (m_touchpadSensitivityTappingView == null)
                {
                    m_touchpadSensitivity.dTappingSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dTappingSpeed = ConvertFromSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, 
                                                                        value, m_touchpadSensitivity_def.dTappingSpeed);
                }
                RaisePropertyChanged<double>("TappingSpeed");
            }
                
        }

        // sensitivity
        public double TouchPressure
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dTouchPressure;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, 
                                        m_touchpadSensitivity.dTouchPressure, m_touchpadSensitivity_def.dTouchPressure);
                }
            }
            set
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dTouchPressure = value;
                }
                else
                {
                    m_touchpadSensitivity.dTouchPressure = ConvertFromSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider,
                                                                            value, m_touchpadSensitivity_def.dTouchPressure);
                }
                RaisePropertyChanged<double>("TouchPressure");
            }
                
        }

        /// <summary>
        /// The hardware capability properties are read from configuration on every access and have
        /// no setters.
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

        public bool IsImageSensor
        {
            get
            {
                return Configuration.Instance.IsImageSensor();
            }
        }

        public bool IsMultiFingerCapable
        {
            get
            {
                return Configuration.Instance.GetIsMultiFingerCapable();
            }
        }

        /// <summary>
        /// Builds () =&gt; this.propertyName so the base class can be told about a change by name.
        /// The name must be a property of this class, or Expression.Property throws.
        /// </summary>
        private void RaisePropertyChanged<T>(string propertyName)
        {   
            base.RaisePropertyChanged<T>(System.Linq.Expressions.Expression.Lambda<Func<T>>(
                          System.Linq.Expressions.Expression.Property(
                          System.Linq.Expressions.Expression.Constant(this, typeof(ClickpadViewModel71)), propertyName), new System.Linq.Expressions.ParameterExpression[0]));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns from the multi-finger sub-page to Gestures, sliding left to right. It clears the
        /// forward guard, raises the event only if no back move is already recorded, then records
        /// one, so a second Back without an intervening forward move does nothing. The current page
        /// stays Gestures throughout.
        /// </summary>
        private void BackToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;
            if (m_eventTransitionSubScreen != null && (!m_bMultiFingerToGestureInTransit))
            {
                EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                {
                    LeftToRight = true,
                    View = m_gesturesView
                };
                args.Data = transitionEventArgs;
                m_eventTransitionSubScreen(this, args);
            }
            m_bMultiFingerToGestureInTransit = true;
        }
        /// <summary>
        /// Returns from the tapping sub-page to the main sensitivity view using the same guard
        /// pattern as BackToGestures. The current page never leaves Sensitivity.
        /// </summary>
        private void BackToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;
            if (m_eventTransitionSubScreen != null && (!m_bTappingToSensitivityInTransit))
            {
                EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                {
                    LeftToRight = true,
                    View = m_touchpadSensitivitySettingsView
                };
                args.Data = transitionEventArgs;
                m_eventTransitionSubScreen(this, args);
            }
            m_bTappingToSensitivityInTransit = true;
        }
        /// <summary>
        /// Slides the tapping sub-page in from the right without changing the current page, so
        /// Save, Cancel and Default keep acting on the sensitivity settings, which hold the tapping
        /// values.
        /// </summary>
        private void GoToTappingSettings()
        {
            m_bTappingToSensitivityInTransit = false;
            if (m_eventTransitionSubScreen != null && (!m_bSensitivityToTappingInTransit))
            {
                EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                {
                    LeftToRight = false,
                    View = m_touchpadSensitivityTappingView
                };
                args.Data = transitionEventArgs;
                m_eventTransitionSubScreen(this, args);
            }
            m_bSensitivityToTappingInTransit = true;
        }

        /// <summary>
        /// A top-level move, which does nothing if Buttons is already current. Otherwise it cancels
        /// unsaved edits on the page being left and then raises the transition. The direction comes
        /// from the tab positions: leaving Gestures (3) or Scroll and Zoom (2) gives LeftToRight
        /// true, and leaving Sensitivity (0) gives false.
        /// </summary>
        private void NavigateToButtons()
        {
            if (m_wCurrentPageView != WindowTabEnum.ButtonsView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                    TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = (m_currentTabIndex > (int)WindowTabEnum.ButtonsView),
                        View = m_buttonsView
                    };
                    args.Data = transitionEventArgs;
                    m_eventTransitionSubScreen(this, args);
                    // The current page changes only when a subscriber received the event; the tab
                    // index below changes regardless.
                    m_wCurrentPageView = WindowTabEnum.ButtonsView;
                }
                m_currentTabIndex = (int)WindowTabEnum.ButtonsView;
            }
        }
        /// <summary>
        /// Gestures is the last tab, so it always slides in from the right. The multi-finger
        /// forward guard is cleared even when Gestures is already current, which re-arms the
        /// forward move from the multi-finger sub-page; no transition is raised in that case.
        /// </summary>
        private void NavigateToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.GesturesView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                    TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = false,
                        View = m_gesturesView
                    };
                    args.Data = transitionEventArgs;
                    m_eventTransitionSubScreen(this, args);
                    m_wCurrentPageView = WindowTabEnum.GesturesView;
                }
                m_currentTabIndex = (int)WindowTabEnum.GesturesView;
            }
        }
        /// <summary>
        /// The forward move into the multi-finger sub-page. It is raised once, until BackToGestures
        /// or NavigateToGestures clears the forward guard.
        /// </summary>
        private void NavigateToMultiFingerGestures()
        {
            m_bMultiFingerToGestureInTransit = false;
            if (m_eventTransitionSubScreen != null && (!m_bGestureToMultiFingerInTransit))
            {
                EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                {
                    LeftToRight = false,
                    View = m_multiFingerTouchGesturesView
                };
                args.Data = transitionEventArgs;
                m_eventTransitionSubScreen(this, args);
            }
            m_bGestureToMultiFingerInTransit = true;
        }
        /// <summary>
        /// Same as NavigateToButtons for the scroll-and-zoom tab: coming from Gestures slides left
        /// to right, and coming from Sensitivity or Buttons slides right to left.
        /// </summary>
        private void NavigateToScrollAndZoom()
        {
            if (m_wCurrentPageView != WindowTabEnum.ScrollZoomView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                    TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = (m_currentTabIndex > (int)WindowTabEnum.ScrollZoomView),
                        View = m_scrollAndZoomView
                    };
                    args.Data = transitionEventArgs;
                    m_eventTransitionSubScreen(this, args);
                    m_wCurrentPageView = WindowTabEnum.ScrollZoomView;
                }
                m_currentTabIndex = (int)WindowTabEnum.ScrollZoomView;
            }
        }
        /// <summary>
        /// Sensitivity is the first tab, so it always slides in from left to right. The tapping
        /// forward guard is reset even when Sensitivity is already current.
        /// </summary>
        private void NavigateToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.SensitivityView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    EventArgs<TransitionEventArgs> args = new EventArgs<TransitionEventArgs>();
                    TransitionEventArgs transitionEventArgs = new TransitionEventArgs
                    {
                        LeftToRight = true,
                        View = m_touchpadSensitivitySettingsView
                    };
                    args.Data = transitionEventArgs;
                    m_eventTransitionSubScreen(this, args);
                    m_wCurrentPageView = WindowTabEnum.SensitivityView;
                }
                m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            }
        }

        /// <summary>
        /// Writes only the group for the current page. The tapping sub-page shares the Sensitivity
        /// branch, and every page other than the first three, the multi-finger sub-page included,
        /// falls into the gesture branch.
        /// </summary>
        private void Save()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    // If the working touchpad switch differs from the stored one, the buttons
                    // switch and its marker are set to match and the button settings are saved
                    // first, so turning the touchpad off also saves the buttons as off.
                    if (m_touchpadSensitivity.bTouchpadEnable !=
                        Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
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

                        IsButtonsOn = m_touchpadButton.bButtonsEnabled;
                    }

                    Configuration.Instance.SaveTouchpadSettings(m_touchpadSensitivity);
                    m_bIsSensitivitySaved = true;
                    // Marks pointer speed and pressure as saved, so a later refresh leaves those
                    // sliders where they are.
                    m_bIsPointerSpeedSaved = true;
                    m_bIsTouchPressureSaved = true;
                    break;

                case WindowTabEnum.ButtonsView:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                    m_bIsButtonsSaved = true;
                    // Drops the appended program entry only when a Default since the last save
                    // raised its counter; for example, Default followed by Save leaves the counter
                    // at one, so the entry is removed. The counter is cleared either way.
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

                default:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadGestureSettings);
                    m_bIsGestureSaved = true;
                    // Same counter rule as the Buttons page, applied to the quick-launch list's
                    // appended entry.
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
            // After any save, Save and Cancel are disabled and Default stays enabled.
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Restores the current page from configuration, but only if it changed since its last
        /// save. Cancel also runs whenever a top-level page is left, so unsaved edits are discarded
        /// on navigation.
        /// </summary>
        private void Cancel()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    TouchpadSensitivity sTouchpadSensitivitySettings = Configuration.Instance.GetTouchpadSensitivitySettings();
                    if (m_bIsSensitivitySaved == false)
                    {
                        RefreshClickpadSensitivity(sTouchpadSensitivitySettings);
                    }
                    break;

                case WindowTabEnum.ButtonsView:
                    TouchpadButton sTouchpadButtonSettings = Configuration.Instance.GetTouchpadButtonSettings();
                    if (m_bIsButtonsSaved == false)
                    {
                        // The guards go up before the reload so that reselecting a Run assignment
                        // does not open the file dialog.
                        m_bRightButtonChangedRefCount = true;
                        m_bLeftButtonChangedRefCount = true;
                        m_bMiddleButtonChangedRefCount = true;
                        RefreshClickpadButton(sTouchpadButtonSettings);
                    }
                    // Undoes one Default mark per Cancel while the counter is positive; the
                    // appended entry itself stays in the list.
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
                    TouchpadScrollAndZoom sTouchpadScrollAndZoomSettings = Configuration.Instance.GetTouchpadScrollAndZoom();
                    if (m_bIsScrollZoomSaved == false)
                    {
                        RefreshClickpadScrollAndZoom(sTouchpadScrollAndZoomSettings);
                    }
                    break;

                default:
                    TouchpadGestureSettings sTouchpadGestureSettings = Configuration.Instance.GetTouchpadGestureSettings();
                    if (m_bIsGestureSaved == false)
                    {
                        // The same guard is raised before reloading gestures, so restoring a Run
                        // quick-launch choice does not prompt.
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                        RefreshClickpadGestureSettings(sTouchpadGestureSettings);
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
        /// Loads fresh defaults for the current page into the working settings. Nothing is written
        /// to configuration until Save runs.
        /// </summary>
        private void Default()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    TouchpadSensitivity sTouchpadSensitivitySettings = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
                    // Clears the pointer and pressure saved flags first so that the refresh below
                    // does move those sliders to their defaults.
                    m_bIsPointerSpeedSaved = false;
                    m_bIsTouchPressureSaved = false;
                    RefreshClickpadSensitivity(sTouchpadSensitivitySettings);
                    break;

                case WindowTabEnum.ButtonsView:
                    TouchpadButton sTouchpadButtonSettings = Configuration.Instance.GetDefaultTouchpadButtonSettings();
                    // The guards are cleared here, the opposite of Cancel, which raises them
                    // before its reload.
                    m_bLeftButtonChangedRefCount = false;
                    m_bRightButtonChangedRefCount = false;
                    m_bMiddleButtonChangedRefCount = false;
                    RefreshClickpadButton(sTouchpadButtonSettings);

                    // Records that defaults were applied while a program entry exists; Save uses
                    // this count to decide whether to drop the entry.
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
                    TouchpadScrollAndZoom sTouchpadScrollAndZoomSettings = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();
                    RefreshClickpadScrollAndZoom(sTouchpadScrollAndZoomSettings);
                    break;

                default:
                    TouchpadGestureSettings sTouchpadGestureSettings = Configuration.Instance.GetDefaultTouchpadGestureSettings();
                    RefreshClickpadGestureSettings(sTouchpadGestureSettings);

                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        m_iMultiFingerGestureQuickLaunchRunRefCount++;
                    }
                    break;
            }
            // Default stays enabled after use, so it can be applied again.
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Copies a scroll-and-zoom settings object into the working one: bound values go through
        /// the properties, and region sizes and flags without a property are copied directly. With
        /// a slider present, the speed is converted to a position and the setter converts it back,
        /// so apart from rounding the working value ends up equal to the source's.
        /// </summary>
        private void RefreshClickpadScrollAndZoom(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            IsCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
            IsInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            IsScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;
            IsZoomOn = touchpadScrollAndZoom.bZoomOn;
            if (m_scrollAndZoomView != null)
            {
                ScrollSpeed = ConvertToSlider(m_scrollAndZoomView.ScrollSpeedSlider, touchpadScrollAndZoom.dScrollSpeed, 
                                                m_touchpadScrollAndZoom_def.dScrollSpeed);
            }
            // Picks the entry whose Type matches the stored zone size; the setter then writes that
            // Type back into the working object.
            SelectedScrollZoneSizeItem =
                ScrollZoneSizeSelections.FirstOrDefault(item => item.Type == touchpadScrollAndZoom.ZoneSize);

            // These values have no bound property, but they must still be copied so that Save
            // writes them back along with the rest.
            m_touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight = touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth = touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth;
            m_touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth = touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth;
            m_touchpadScrollAndZoom.iHorizontalScrollRegionHeight = touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iVerticalScrollingFlags = touchpadScrollAndZoom.iVerticalScrollingFlags;
            m_touchpadScrollAndZoom.iSliderZoneConfigFlagsEx = touchpadScrollAndZoom.iSliderZoneConfigFlagsEx;
        }
        /// <summary>
        /// Copies gesture settings into the working object through the bound properties, then
        /// copies the unbound flags, the multi-finger assignment and the exe path directly, and
        /// finally selects the quick-launch entry. The direct copies must come first, because
        /// SetSelectedMultiFingerGestureQuickLaunchItem reads the exe path from the working object,
        /// not from the argument.
        /// </summary>
        private void RefreshClickpadGestureSettings(TouchpadGestureSettings touchpadGesture)
        {
            IsGesturesOn = touchpadGesture.bGesturesEnabled;
            IsFlickOn = touchpadGesture.bFlickOn;
            Is3FingerSwipeUpOn = touchpadGesture.b3FingerSwipeUp;
            Is3FingerSwipeDownOn = touchpadGesture.b3FingerSwipeDown;
            Is3FingerSwipeLROn = touchpadGesture.b3FingerSwipeLR;
            Is4FingerSwipeUpOn = touchpadGesture.b4FingerSwipeUp;
            Is4FingerSwipeDownOn = touchpadGesture.b4FingerSwipeDown;
            Is4FingerSwipeLROn = touchpadGesture.b4FingerSwipeLR;
            IsInertialScrollingGesturesOn = touchpadGesture.bInertialPanScrollEnabled;
            IsPanScrollingOn = touchpadGesture.bPanScrollEnabled;
            IsPinchZoomOn = touchpadGesture.bPinchZoomEnabled;
            IsQuickLaunchOn = touchpadGesture.bQuickLaunchOn;
            IsPivotRotationOn = touchpadGesture.bRotateEnabled;
            if (m_gesturesView != null)
            {
                // Converted to a position here and back to a driver value by the PanScrollSpeed
                // setter, so the working value follows the source.
                PanScrollSpeed = ConvertToSlider(m_gesturesView.PanScrollSpeedSlider, touchpadGesture.dPanScrollSpeed,
                                                m_touchpadGestureSettings_def.dPanScrollSpeed);
            }
            Is2FScrollReverseOn = !touchpadGesture.b2FScrollReversed;

            m_touchpadGestureSettings.i2FHorizontalScrollingFlags = touchpadGesture.i2FHorizontalScrollingFlags;
            m_touchpadGestureSettings.i2FVerticalScrollingFlags = touchpadGesture.i2FVerticalScrollingFlags;
            m_touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            m_touchpadGestureSettings.iDisableGesture = touchpadGesture.iDisableGesture;
            m_touchpadGestureSettings.iPinchFlags = touchpadGesture.iPinchFlags;
            m_touchpadGestureSettings.iTwistConfig = touchpadGesture.iTwistConfig;
            m_touchpadGestureSettings.iMultiFingerPressAssignment = touchpadGesture.iMultiFingerPressAssignment;
            m_touchpadGestureSettings.sMultiFingerPressExePathString = touchpadGesture.sMultiFingerPressExePathString;
            m_touchpadGestureSettings.b3FingerSwipeUp = touchpadGesture.b3FingerSwipeUp;
            m_touchpadGestureSettings.b3FingerSwipeDown = touchpadGesture.b3FingerSwipeDown;
            m_touchpadGestureSettings.b3FingerSwipeLR = touchpadGesture.b3FingerSwipeLR;
            m_touchpadGestureSettings.i4FingerHorizontalConfig = touchpadGesture.i4FingerHorizontalConfig;
            m_touchpadGestureSettings.i4FingerVerticalConfig = touchpadGesture.i4FingerVerticalConfig;
            m_touchpadGestureSettings.b4FingerSwipeUp = touchpadGesture.b4FingerSwipeUp;
            m_touchpadGestureSettings.b4FingerSwipeDown = touchpadGesture.b4FingerSwipeDown;
            m_touchpadGestureSettings.b4FingerSwipeLR = touchpadGesture.b4FingerSwipeLR;
            m_touchpadGestureSettings.b2FScrollReversed = touchpadGesture.b2FScrollReversed;

            SetSelectedMultiFingerGestureQuickLaunchItem(touchpadGesture);
        }

        /// <summary>
        /// Picks the last entry whose action type matches the assignment, so an appended program
        /// entry wins over the base Run entry. For a Run assignment with a non-empty program name,
        /// the appended entry is replaced with a fresh one named after the file and selected. With
        /// an empty or missing path, the base Run entry stays selected.
        /// </summary>
        private void SetSelectedMultiFingerGestureQuickLaunchItem(TouchpadGestureSettings touchpadGesture)
        {
            SelectedMultiFingerGestureQuickLaunchItem =
                m_launchActionSelections.LastOrDefault(item =>
                                                       ((int)item.ActionType ==
                                                        touchpadGesture.iMultiFingerPressAssignment));

            if (touchpadGesture.iMultiFingerPressAssignment == (int)LaunchActionType.Run)
            {
                string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                // GetFileNameWithoutExtension returns null for a null path and an empty string for
                // an empty one; both leave the base Run entry selected.
                if ((sItemName != null) && (!sItemName.Equals("")))
                {
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                    }
                    LaunchActionItem item = new LaunchActionItem()
                    {
                        Text = sItemName,
                        ActionType = LaunchActionType.Run,
                        Value = 1
                    };
                    LaunchActionSelections.Add(item);
                    SelectedMultiFingerGestureQuickLaunchItem = LaunchActionSelections[LaunchActionSelections.Count - 1];
                }
            }
        }
        
        /// <summary>
        /// Copies button settings into the working object and selects the matching entry in each
        /// click list. Paths and assignments are copied before the selections because the
        /// LastOrDefault lookups read the working assignments. Each selection setter then writes
        /// its item's action type back, which leaves the value unchanged.
        /// </summary>
        private void RefreshClickpadButton(TouchpadButton setting)
        {
            IsButtonsOn = setting.bButtonsEnabled;

            if (m_buttonsView != null)
            {
                DoubleClickSpeed = ConvertToSlider(m_buttonsView.DblClickSpeedSlider, setting.dDoubleClickSpeed,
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
            IsDisableNavigationInButtonZoneOn = setting.bDisableNavigationInButtonZoneOn;

            // LastOrDefault prefers an existing appended program entry over the base Run entry. If
            // no entry matches the assignment, the selection becomes null and the assignment is
            // kept.
            SelectedLeftButtonItem = ClickActionLeftSelections.LastOrDefault(item => ((int)item.ActionType == m_touchpadButton.iLeftButtonAssignment));
            // The appended entry is replaced rather than reused, so its text follows the current
            // path, for example after Cancel restores an earlier program.
            if (setting.iLeftButtonAssignment == (int)ClickActionType.Run)
            {
                string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                if ((sItemName != null) && (!sItemName.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                    }
                    ClickActionItem item = new ClickActionItem()
                    {
                        Text = sItemName,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionLeftSelections.Add(item);
                    SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                }
            }
            
            // Same selection rule for the middle list, using the middle assignment and path.
            SelectedMiddleButtonItem = ClickActionMiddleSelections.LastOrDefault(item => ((int)item.ActionType == m_touchpadButton.iMiddleButtonAssignment));
            if (setting.iMiddleButtonAssignment == (int)ClickActionType.Run)
            {
                string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                if ((sItemName != null) && (!sItemName.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                    }
                    ClickActionItem item = new ClickActionItem()
                    {
                        Text = sItemName,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionMiddleSelections.Add(item);
                    SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                }
            }
            
            // Same selection rule for the right list, using the right assignment and path.
            SelectedRightButtonItem = ClickActionRightSelections.LastOrDefault(item => ((int)item.ActionType == m_touchpadButton.iRightButtonAssignment));
            if (setting.iRightButtonAssignment == (int)ClickActionType.Run)
            {
                string sItemName = System.IO.Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                if ((sItemName != null) && (!sItemName.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                    }
                    ClickActionItem item = new ClickActionItem()
                    {
                        Text = sItemName,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionRightSelections.Add(item);
                    SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                }
            }
        }

        /// <summary>
        /// Copies sensitivity settings into the working object. IsTouchpadOn comes first, and its
        /// setter may save the buttons switch when the value matches configuration. Each slider
        /// value is converted only when its view exists; pointer speed and touch pressure are
        /// skipped while marked saved, so a Cancel after a save keeps them.
        /// </summary>
        private void RefreshClickpadSensitivity(TouchpadSensitivity setting)
        {
            IsTouchpadOn = setting.bTouchpadEnable;
            if (m_touchpadSensitivityTappingView != null)
            {
                TappingSpeed = ConvertToSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, setting.dTappingSpeed,
                                                                        m_touchpadSensitivity_def.dTappingSpeed);
            }
            IsTapToClickOn = setting.bTapToClick;

            if (m_touchpadSensitivitySettingsView != null)
            {
                PalmBlocker = ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, setting.dTouchGuard, 
                                                                        m_touchpadSensitivity_def.dTouchGuard);
            }
            IsPalmBlockerOn = setting.bTouchGuardTurnOn;

            if (!m_bIsPointerSpeedSaved && (m_touchpadSensitivitySettingsView != null))
            {
                PointerSpeed = ConvertToSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, setting.dPointerSpeed,
                                                                        m_touchpadSensitivity_def.dPointerSpeed);
            }
            if (!m_bIsTouchPressureSaved && (m_touchpadSensitivitySettingsView != null))
            {
                TouchPressure = ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, setting.dTouchPressure,
                                                                        m_touchpadSensitivity_def.dTouchPressure);
            }

            IsTapDragLockOn = setting.bDragLock;
            IsZigzagGestureOn = setting.bZigzagGesture;

            // These fields have no bound property and are copied directly so that Save writes them
            // back unchanged.
            m_touchpadSensitivity.iGestures = setting.iGestures;
            m_touchpadSensitivity.iPalmDetectConfig = setting.iPalmDetectConfig;
        }

        #endregion
    }
}
