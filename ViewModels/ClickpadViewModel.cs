/*
 * Backs a WPF clickpad settings window with four tab pages (sensitivity, buttons, scroll and zoom,
 * gestures) and two sub-screens (tapping, multi-finger gestures), all bound to this one instance.
 * Settings are read from Configuration.Instance into working copies, which the bound properties
 * edit in place. Save writes back the current page's working copy, Cancel reloads it and Default
 * replaces it with defaults. Slider properties map stored values to slider positions so that the
 * default value sits at mid-slider. Choosing a Run action opens a file dialog and appends one
 * custom entry to the matching action list, and page changes are announced through the
 * TransitionSubScreen event.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;
using Welberex.ElroLio.Library.Commands;
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Library.ViewModels;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.SystemAccess;
using Welberex.ElroLio.Views.ClickpadViews;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio.ViewModels
{
    /// <summary>
    /// Every page view uses this instance as its DataContext, so all bindings read and write the
    /// same four working settings objects. m_wCurrentPageView decides which of those objects Save,
    /// Cancel and Default act on.
    /// </summary>
    public class ClickpadViewModel : Library.ViewModels.ViewModel
    {
        //Views
        private ButtonsView m_buttonsView;
        private GesturesView m_gesturesView;
        private MultiFingerTouchGesturesView m_multiFingerTouchGesturesView;
        private ScrollAndZoomView m_scrollAndZoomView;
        /// <summary>
        /// The sensitivity main view and the tapping sub-screen view both belong to the
        /// SensitivityView page, so Save on the tapping screen writes the sensitivity settings.
        /// </summary>
        private ClickpadSensitivitySettingsView m_touchpadSensitivitySettingsView;
        private ClickpadSensitivityTappingView m_touchpadSensitivityTappingView;
        /// <summary>
        /// The page whose settings object Save, Cancel and Default use. It changes only when a tab
        /// navigation actually raises the transition. The tapping and multi-finger sub-screens
        /// never change it, so they share their parent page's commands.
        /// </summary>
        private WindowTabEnum m_wCurrentPageView;
        /// <summary>
        /// Declaration order, with values 0 to 3, is the tab order. Tab navigation compares these
        /// integer values with m_currentTabIndex to choose the slide direction.
        /// </summary>
        private enum WindowTabEnum
        {
            SensitivityView, ButtonsView, ScrollZoomView, GesturesView
        }
        
        /// <summary>
        /// Integer form of the last tab navigated to. Unlike m_wCurrentPageView, it is updated even
        /// when TransitionSubScreen has no subscriber. It is read only to compute LeftToRight.
        /// </summary>
        private int m_currentTabIndex;

        //Settings
        private TouchpadSensitivity m_touchpadSensitivity;
        /// <summary>
        /// Working copies filled by LoadConfigurations. Bound property setters write straight into
        /// these objects, and only Save, or the button writes made by the IsTouchpadOn setter, pass
        /// them to Configuration.Instance.
        /// </summary>
        private TouchpadButton m_touchpadButton;
        private TouchpadGestureSettings m_touchpadGestureSettings;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom;

        //Default Settings
        private TouchpadSensitivity m_touchpadSensitivity_def;
        /// <summary>
        /// Defaults captured once at load. Their slider-backed values are the midpoint anchors for
        /// ConvertToSlider and ConvertFromSlider. Default() fetches fresh defaults from
        /// configuration rather than copying these.
        /// </summary>
        private TouchpadButton m_touchpadButton_def;
        private TouchpadGestureSettings m_touchpadGestureSettings_def;
        private TouchpadScrollAndZoom m_touchpadScrollAndZoom_def;

        //For Update and Default
        private bool m_bSaveEnabled;
        private bool m_bCancelEnabled;
        private bool m_bDefaultEnabled;
        private bool m_bButtonItemsUpdated;
        /// <summary>
        /// Pending-refresh flags, set when the file dialog for a Run action is cancelled. The combo
        /// box SelectionChanged hooks consume one flag each and rebuild the selection from the
        /// working settings.
        /// </summary>
        private bool m_bLButtonItemsUpdated;
        private bool m_bRButtonItemsUpdated;
        private bool m_bMButtonItemsUpdated;
        private bool m_bQuickLaunchItemsUpdated;

        /// <summary>
        /// Per-page saved markers. Save sets the marker of its page, and IsSaveEnabled = true
        /// clears the marker of the current page. Cancel reloads a page from configuration only
        /// while its marker is false.
        /// </summary>
        private bool m_bIsSensitivitySaved;
        private bool m_bIsButtonsSaved;
        private bool m_bIsScrollZoomSaved;
        private bool m_bIsGestureSaved;

        /// <summary>
        /// While true, RefreshClickpadSensitivity leaves the pointer speed or touch pressure value
        /// untouched. Save sets both flags. Editing that slider, or running Default on the
        /// sensitivity page, clears them.
        /// </summary>
        private bool m_bIsPointerSpeedSaved;
        private bool m_bIsTouchPressureSaved;

        #region ICommand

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

        #endregion

        /// <summary>
        /// Backing delegate for TransitionSubScreen, invoked directly by the navigation methods.
        /// When it is null, tab navigation still runs Cancel and moves m_currentTabIndex but leaves
        /// m_wCurrentPageView unchanged.
        /// </summary>
        private EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> m_eventTransitionSubScreen;

        private ObservableCollection<ScrollZoneSizeItem> m_oScrollZoneSizeSelections;
        private ObservableCollection<LaunchActionItem> m_launchActionSelections;

        /// <summary>
        /// Size of the built-in click action list (six entries). A button list holding more entries
        /// than this has one custom Run entry as its last element. Every add first removes that
        /// last element, so there is never more than one custom entry.
        /// </summary>
        private int m_iClickActionBaseCount;
        
        /// <summary>
        /// Counts of Default runs on the buttons page that found a custom Run entry in the list.
        /// Cancel decrements a count that is above zero. Save removes the custom entry when its
        /// count is above zero, then resets the count to zero.
        /// </summary>
        private int m_iRightButtonChangedRunRefCount;
        private int m_iLeftButtonChangedRunRefCount;
        private int m_iMiddleButtonChangedRunRefCount;
        
        /// <summary>
        /// Same counter for the quick launch list, maintained by the gestures branches of Default,
        /// Cancel and Save.
        /// </summary>
        private int m_iMultiFingerGestureQuickLaunchRunRefCount;

        /// <summary>
        /// Built-in quick launch list size, five or six depending on whether the blank screen entry
        /// is offered. It plays the same role for LaunchActionSelections that
        /// m_iClickActionBaseCount plays for the button lists.
        /// </summary>
        private int m_iLaunchActionBaseCount;

        /// <summary>
        /// Re-entry guard for the quick launch handler. If it is true when the handler next sees
        /// the base Run entry selected, the handler clears it and returns without opening the file
        /// dialog.
        /// </summary>
        private bool m_bMultiFingerGestureQuickLaunchChangedRefCount;

        /// <summary>
        /// Same guards for the three button handlers. Cancel sets them before reloading, so
        /// reselecting a stored Run assignment does not prompt for a file. Default clears them.
        /// </summary>
        private bool m_bRightButtonChangedRefCount;
        private bool m_bLeftButtonChangedRefCount;
        private bool m_bMiddleButtonChangedRefCount;

        /// <summary>
        /// In-transit flags for the sub-screen slides. Each one stops its transition from being
        /// raised twice in a row and is cleared by the opposite transition. The forward flags are
        /// also cleared by tab navigation to the parent page.
        /// </summary>
        private bool m_bSensitivityToTappingInTransit;
        private bool m_bTappingToSensitivityInTransit;
        private bool m_bGestureToMultiFingerInTransit;
        private bool m_bMultiFingerToGestureInTransit;
        
        /// <summary>
        /// One dialog is shared by all four Run handlers. Each handler sets FileName and
        /// InitialDirectory from its own stored path before showing it, so leftover values from
        /// another handler are overwritten.
        /// </summary>
        private OpenFileDialog m_openFileDialog;

        private LaunchActionItem m_selectedMultiFingerGestureQuickLaunchItem;

        private ScrollZoneSizeItem m_selectedScrollZoneSizeItem;

        private ClickActionItem m_selectedMiddleButtonItem;

        private ClickActionItem m_selectedLeftButtonItem;

        private ClickActionItem m_selectedRightButtonItem;

        public
            ClickpadViewModel()
        {
            // The order of these calls is required. The action lists must exist before
            // LoadConfigurations selects items from them. Views are created after loading, so the
            // first refresh skips the slider conversion branches while the view fields are still
            // null. Change handlers are registered last, so the initial load neither opens a file
            // dialog nor enables Save.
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
        /// Connects each bindable property name to a reaction. Names are strings resolved against
        /// this class's public properties by RegisterHandle, so renaming a property without
        /// updating its string fails when the expression is built. Most properties only enable the
        /// three commands; a few have dedicated handlers.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            var propHandler = new PropertyChangedHandler(this);
            RegisterHandle<double>(propHandler, "TappingSpeed", OnValueChanged);
            // Pointer speed and touch pressure also clear their saved markers, so a later Cancel
            // restores them.
            RegisterHandle<double>(propHandler, "PointerSpeed", OnPointerSpeedValueChanged);
            RegisterHandle<double>(propHandler, "TouchPressure", OnTouchPressureValueChanged);
            RegisterHandle<double>(propHandler, "PalmBlocker", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsPalmBlockerOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsTapDragLockOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsTapToClickOn", OnValueChanged);
            // The touchpad and buttons on/off switches enable Save and Cancel only when the edited
            // value differs from the configuration's current value.
            RegisterHandle<bool>(propHandler, "IsTouchpadOn", OnTouchpadOnChanged);            

            // Action selections go to handlers that open the file dialog when the base Run entry
            // is picked.
            RegisterHandle<ClickActionItem>(propHandler, "SelectedLeftButtonItem", OnSelectedLeftButtonItemChanged);
            RegisterHandle<ClickActionItem>(propHandler, "SelectedRightButtonItem", OnSelectedRightButtonItemChanged);
            RegisterHandle<ClickActionItem>(propHandler, "SelectedMiddleButtonItem", OnSelectedMiddleButtonItemChanged);
            RegisterHandle<bool>(propHandler, "IsButtonsOn", OnTouchpadButtonOnChanged);
            RegisterHandle<double>(propHandler, "DoubleClickSpeed", OnValueChanged);

            RegisterHandle<bool>(propHandler, "IsScrollAndZoomOn", OnValueChanged);
            RegisterHandle<ScrollZoneSizeItem>(propHandler, "SelectedScrollZoneSizeItem", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsInertialScrollingScrollZoomOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsCircularScrollingOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsZoomOn", OnValueChanged);
            RegisterHandle<double>(propHandler, "ScrollSpeed", OnValueChanged);
            RegisterHandle<double>(propHandler, "PanScrollSpeed", OnValueChanged);

            RegisterHandle<bool>(propHandler, "IsGesturesOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsPanScrollingOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsInertialScrollingGesturesOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsPinchZoomOn", OnValueChanged);
            RegisterHandle<LaunchActionItem>(propHandler, "SelectedMultiFingerGestureQuickLaunchItem", 
                OnSelectedMultiFingerGestureQuickLaunchItemChanged);
            RegisterHandle<bool>(propHandler, "IsQuickLaunchOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsFlickOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "Is4FingerSwipeUpOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "Is4FingerSwipeDownOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "Is4FingerSwipeLROn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsPivotRotationOn", OnValueChanged);
            RegisterHandle<bool>(propHandler, "IsZigzagGestureOn", OnValueChanged);

            // The combo boxes are reached through the views, so this part requires CreateViews to
            // have run. These hooks complete the cancelled-dialog path: the Run handlers set a
            // pending flag and the hooks consume it.
            if (m_buttonsView.LeftButtonItemComboBox != null)
            {
                m_buttonsView.LeftButtonItemComboBox.SelectionChanged 
                    += OnSelectedLButtonComboBoxItemChanged;
            }
            if (m_buttonsView.RightButtonItemComboBox != null)
            {
                m_buttonsView.RightButtonItemComboBox.SelectionChanged 
                    += OnSelectedRButtonComboBoxItemChanged;
            }
            if (m_buttonsView.MiddleButtonItemComboBox != null)
            {
                m_buttonsView.MiddleButtonItemComboBox.SelectionChanged
                    += OnSelectedMButtonComboBoxItemChanged;
            }
            
            if (m_multiFingerTouchGesturesView.QuickLaunchComboBox != null)
            {
                m_multiFingerTouchGesturesView.QuickLaunchComboBox.SelectionChanged 
                    += OnSelectedComboBoxItemChanged;
            }
        }

        /// <summary>
        /// Consumes at most one pending flag per selection change: the left-button flag first,
        /// otherwise the quick launch flag. Passing the working copy to RefreshClickpadButton
        /// rebuilds the selection from iLeftButtonAssignment, which a cancelled dialog has reset to
        /// Click. That makes the Click entry the visible choice.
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
        /// Same as the left-button hook, using the right-button flag. After a cancelled dialog
        /// iRightButtonAssignment is ShortcutMenu, so the refresh selects that entry.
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
        /// Same as the left-button hook, using the middle-button flag. After a cancelled dialog
        /// iMiddleButtonAssignment is MiddleButtonClick, so the refresh selects that entry.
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
        /// Attached to the quick launch combo box. After a cancelled quick launch dialog the stored
        /// assignment is DefaultMail. Refreshing the gesture settings from the working copy
        /// therefore selects the default mail entry.
        /// </summary>
        void OnSelectedComboBoxItemChanged(object sender, RoutedEventArgs e)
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
        /// Builds the expression () =&gt; this.&lt;propertyName&gt; and hands it to the handler
        /// together with the reaction. Expression.Property throws ArgumentException when this type
        /// has no property of that name, so a mistyped name fails in the constructor.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, string propertyName,
            Action<object> action)
        {
            handler.RegisterHandler<T>(Expression.Lambda<Func<T>>(Expression.Property(Expression.Constant(this), propertyName)), action);
        }

        /// <summary>
        /// Shared reaction for most properties: any edit makes Save, Cancel and Default available.
        /// The value passed in is not used.
        /// </summary>
        private void OnValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Default is always enabled here. Save and Cancel open only when IsButtonsOn differs from
        /// Configuration.Instance.CurrentTouchpadButton; this method never turns them off.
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
        /// Same comparison for the touchpad switch against
        /// Configuration.Instance.CurrentTouchpadSensitivity.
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
        /// Besides enabling the commands, clears m_bIsPointerSpeedSaved, so the next sensitivity
        /// refresh rewrites the pointer speed.
        /// </summary>
        private void OnPointerSpeedValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;

            m_bIsPointerSpeedSaved = false;
        }

        /// <summary>
        /// Same as the pointer speed handler, for the touch pressure marker.
        /// </summary>
        private void OnTouchPressureValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;

            m_bIsTouchPressureSaved = false;
        }

        /// <summary>
        /// Runs after each SelectedLeftButtonItem change. Only the base Run entry (Value 0)
        /// triggers the file dialog; custom entries carry Value 1 and go straight to enabling the
        /// commands. Choosing a file replaces any custom entry with one named after the file and
        /// selects it. Cancelling drops the custom entry and the stored path and resets the
        /// assignment to Click.
        /// </summary>
        private void OnSelectedLeftButtonItemChanged(object obj)
        {
            if (SelectedLeftButtonItem != null)
            {
                if (SelectedLeftButtonItem.ActionType == ClickActionType.Run && SelectedLeftButtonItem.Value == 0)
                {
                    // The guard marks this arrival as a programmatic reselection (for example from
                    // Cancel), so it is consumed and no dialog opens.
                    if (m_bLeftButtonChangedRefCount)
                    {
                        m_bLeftButtonChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string dirName;
                        string fileName;

                        // File.Exists returns false for a null, empty or missing path, so in those
                        // cases the dialog opens with no preset file or folder.
                        if (File.Exists(m_touchpadButton.sLeftButtonExePath))
                        {
                            dirName = Path.GetDirectoryName(m_touchpadButton.sLeftButtonExePath);
                            fileName = Path.GetFileName(m_touchpadButton.sLeftButtonExePath);
                        }
                        else
                        {
                            dirName = string.Empty;
                            fileName = string.Empty;
                        }

                        m_openFileDialog.FileName = fileName;
                        m_openFileDialog.InitialDirectory = dirName;

                        string exeFile;
                        ClickActionItem selectedItem;

                        // ShowDialog returns bool?. Only an explicit true counts as a chosen file;
                        // both null and false take the cancel branch.
                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadButton.sLeftButtonExePath = m_openFileDialog.FileName;
                            exeFile = Path.GetFileNameWithoutExtension(m_touchpadButton.sLeftButtonExePath);
                            // Replace rather than stack. Example: six built-ins plus an old custom
                            // entry make seven; removing the last entry gives six, and adding the
                            // new file's entry brings the count back to seven. The guard is set
                            // first, so a re-entry during removal that lands on the base Run entry
                            // returns early.
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            m_bLeftButtonChangedRefCount = true;

                            // Value 1 marks the entry as custom, so selecting it later does not
                            // reopen the dialog. Its Text is the chosen file name without
                            // extension.
                            selectedItem = new ClickActionItem
                            {
                                Text = exeFile,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionLeftSelections.Add(selectedItem);

                            // Selecting the new entry re-enters this handler through the
                            // registered property change. Because the entry has Value 1, that pass
                            // only enables the commands and clears the guard.
                            SelectedLeftButtonItem =
                                ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                        }
                        else
                        {
                            // Cancelled: the custom entry and its stored path are dropped. The
                            // base Run entry is still the selection at this point. The pending
                            // flag lets the SelectionChanged hook reselect from the assignment.
                            if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                m_bLeftButtonChangedRefCount = true;
                                m_touchpadButton.sLeftButtonExePath = "";
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            m_bLButtonItemsUpdated = true;

                            // Writes Click straight into the working copy without going through
                            // the SelectedLeftButtonItem setter. The combo hook's refresh then
                            // turns this into the visible selection.
                            m_touchpadButton.iLeftButtonAssignment = (int)ClickActionType.Click;
                            m_bLeftButtonChangedRefCount = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the file checks, the dialog or the list edits falls
                        // back to index 0, the built-in Click entry, with no stored path.
                        m_touchpadButton.sLeftButtonExePath = string.Empty;
                        SelectedLeftButtonItem = ClickActionLeftSelections[0];
                    }
                }

                // Cleared after every pass, so a guard set earlier in this call does not outlive
                // it.
                m_bLeftButtonChangedRefCount = false;

                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors the left-button handler for the middle list. A cancelled dialog resets the
        /// assignment to MiddleButtonClick. An exception selects index 2, which
        /// CreateClickActionMiddleSelections fills with the MiddleButtonClick entry.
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
                        string dirName;
                        string fileName;

                        if (File.Exists(m_touchpadButton.sMiddleButtonExePath))
                        {
                            dirName = Path.GetDirectoryName(m_touchpadButton.sMiddleButtonExePath);
                            fileName = Path.GetFileName(m_touchpadButton.sMiddleButtonExePath);
                        }
                        else
                        {
                            dirName = string.Empty;
                            fileName = string.Empty;
                        }

                        m_openFileDialog.FileName = fileName;
                        m_openFileDialog.InitialDirectory = dirName;

                        string exeFile;
                        ClickActionItem selectedItem;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadButton.sMiddleButtonExePath = m_openFileDialog.FileName;
                            exeFile = Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                m_bMiddleButtonChangedRefCount = true;
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            m_bMiddleButtonChangedRefCount = true;

                            selectedItem = new ClickActionItem
                            {
                                Text = exeFile,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionMiddleSelections.Add(selectedItem);

                            SelectedMiddleButtonItem =
                                ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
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
        /// Same file-dialog flow for the multi-finger quick launch action, working on
        /// LaunchActionSelections and the gesture settings' exe path. Cancelling resets the
        /// assignment to DefaultMail. An exception selects index 0, the MinimizeAll entry, which is
        /// added unconditionally.
        /// </summary>
        private void OnSelectedMultiFingerGestureQuickLaunchItemChanged(object obj)
        {
            if (SelectedMultiFingerGestureQuickLaunchItem != null)
            {
                if (SelectedMultiFingerGestureQuickLaunchItem.ActionType == LaunchActionType.Run 
                    && SelectedMultiFingerGestureQuickLaunchItem.Value == 0)
                {
                    if (m_bMultiFingerGestureQuickLaunchChangedRefCount)
                    {
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = false;
                        return;
                    }
                    try
                    {
                        string dirName;
                        string fileName;

                        if (File.Exists(m_touchpadGestureSettings.sMultiFingerPressExePathString))
                        {
                            dirName = Path.GetDirectoryName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            fileName = Path.GetFileName(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                        }
                        else
                        {
                            dirName = string.Empty;
                            fileName = string.Empty;
                        }

                        m_openFileDialog.FileName = fileName;
                        m_openFileDialog.InitialDirectory = dirName;

                        string exeFile;
                        LaunchActionItem selectedItem;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadGestureSettings.sMultiFingerPressExePathString = m_openFileDialog.FileName;
                            exeFile = Path.GetFileNameWithoutExtension(m_touchpadGestureSettings.sMultiFingerPressExePathString);
                            // m_iLaunchActionBaseCount takes the place of the click-action base
                            // count here. Any entry beyond it is the single custom Run entry.
                            if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                            {
                                m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                                LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                            }
                            m_bMultiFingerGestureQuickLaunchChangedRefCount = true;

                            selectedItem = new LaunchActionItem
                            {
                                Text = exeFile,
                                ActionType = LaunchActionType.Run,
                                Value = 1
                            };
                            LaunchActionSelections.Add(selectedItem);

                            SelectedMultiFingerGestureQuickLaunchItem =
                                LaunchActionSelections[LaunchActionSelections.Count - 1];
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

                            m_touchpadGestureSettings.iMultiFingerPressAssignment =
                                (int)LaunchActionType.DefaultMail;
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
        /// Right-button variant of the same flow. A cancelled dialog resets the assignment to
        /// ShortcutMenu. An exception selects index 1, the ShortcutMenu entry built by
        /// CreateClickActionRightSelections.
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
                        string dirName;
                        string fileName;

                        if (File.Exists(m_touchpadButton.sRightButtonExePath))
                        {
                            dirName = Path.GetDirectoryName(m_touchpadButton.sRightButtonExePath);
                            fileName = Path.GetFileName(m_touchpadButton.sRightButtonExePath);
                        }
                        else
                        {
                            dirName = string.Empty;
                            fileName = string.Empty;
                        }

                        m_openFileDialog.FileName = fileName;
                        m_openFileDialog.InitialDirectory = dirName;

                        string exeFile;
                        ClickActionItem selectedItem;

                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            m_touchpadButton.sRightButtonExePath = m_openFileDialog.FileName;
                            exeFile = Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                            if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                            {
                                m_bRightButtonChangedRefCount = true;
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            m_bRightButtonChangedRefCount = true;

                            selectedItem = new ClickActionItem
                            {
                                Text = exeFile,
                                ActionType = ClickActionType.Run,
                                Value = 1
                            };
                            ClickActionRightSelections.Add(selectedItem);

                            SelectedRightButtonItem =
                                ClickActionRightSelections[ClickActionRightSelections.Count - 1];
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

        /// <summary>
        /// Fills the working copies and the default copies from configuration. It then pushes the
        /// working values through the Refresh methods, so the selection properties and custom Run
        /// entries reflect them. It runs before the views exist, so the slider-converting branches
        /// are skipped and the raw stored values stay in the working copies.
        /// </summary>
        private void LoadConfigurations()
        {
            m_touchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
            m_touchpadButton = Configuration.Instance.GetTouchpadButtonSettings();
            m_touchpadGestureSettings = Configuration.Instance.GetTouchpadGestureSettings();
            m_touchpadScrollAndZoom = Configuration.Instance.GetTouchpadScrollAndZoom();

            // Defaults are loaded here because every slider conversion anchors on them once a view
            // exists.
            m_touchpadSensitivity_def = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();
            m_touchpadButton_def = Configuration.Instance.GetDefaultTouchpadButtonSettings();
            m_touchpadGestureSettings_def = Configuration.Instance.GetDefaultTouchpadGestureSettings();
            m_touchpadScrollAndZoom_def = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();

            RefreshClickpadGestureSettings(m_touchpadGestureSettings);
            RefreshClickpadButton(m_touchpadButton);
            RefreshClickpadScrollAndZoom(m_touchpadScrollAndZoom);
            RefreshClickpadSensitivity(m_touchpadSensitivity);
        }

        /// <summary>
        /// Built-in quick launch list. Its final count becomes m_iLaunchActionBaseCount, so
        /// anything added later is treated as the custom Run entry.
        /// </summary>
        private void CreateLaunchActionSelections()
        {
            LaunchActionSelections = new ObservableCollection<LaunchActionItem>();

            var minimizeAll = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MinimizeAll"),
                ActionType = LaunchActionType.MinimizeAll
            };
            LaunchActionSelections.Add(minimizeAll);

            var blankScreen = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Blankscreen"),
                ActionType = LaunchActionType.BlankScreen
            };

            // Blank screen is offered only when configuration allows it, so the indices after
            // MinimizeAll shift by one depending on this check. Elsewhere the code indexes this
            // list only at 0.
            if (!Configuration.Instance.IsCPLNoBlankScreen())
            {
                LaunchActionSelections.Add(blankScreen);
            }

            var lockComputer = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_LockComputer"),
                ActionType = LaunchActionType.LockComputer
            };
            LaunchActionSelections.Add(lockComputer);

            var web = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultWeb"),
                ActionType = LaunchActionType.DefaultWeb
            };
            LaunchActionSelections.Add(web);

            var mail = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DefaultMail"),
                ActionType = LaunchActionType.DefaultMail
            };
            LaunchActionSelections.Add(mail);

            var run = new LaunchActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = LaunchActionType.Run
            };
            LaunchActionSelections.Add(run);

            m_iLaunchActionBaseCount = LaunchActionSelections.Count;
        }

        /// <summary>
        /// Creates every page view up front with this instance as DataContext and shows the
        /// sensitivity page first. The tab index and page enum are set to match that initial
        /// CurrentView, because Save, Cancel, Default and the slide direction read them.
        /// </summary>
        private void CreateViews()
        {
            m_touchpadSensitivitySettingsView =
                new ClickpadSensitivitySettingsView { DataContext = this };

            m_touchpadSensitivityTappingView =
                new ClickpadSensitivityTappingView { DataContext = this };

            m_buttonsView = new ButtonsView { DataContext = this };

            m_scrollAndZoomView = new ScrollAndZoomView { DataContext = this };

            m_gesturesView = new GesturesView { DataContext = this };

            m_multiFingerTouchGesturesView =
                new MultiFingerTouchGesturesView { DataContext = this };

            IsDefaultEnabled = true;

            CurrentView = m_touchpadSensitivitySettingsView;
            m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            m_wCurrentPageView = WindowTabEnum.SensitivityView;

            // The filter offers executables, shortcuts or all files. DereferenceLinks is false, so
            // a chosen shortcut is stored as the shortcut's own path rather than its target.
            m_openFileDialog = new OpenFileDialog
                                   {
                                       Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*",
                                       DereferenceLinks = false
                                   };

            // Some configurations replace the four-finger left/right swipe tooltip with an
            // alternate localized string.
            if (m_multiFingerTouchGesturesView != null
                && Configuration.Instance.Is4FLRAlterdTooltip())
            {
                m_multiFingerTouchGesturesView._4FLRToolTips.Content = Localization.GetLocalizedStringResource("IDS_SwipeLRTooltip2");
            }
        }

        /// <summary>
        /// Scroll zone sizes. RefreshClickpadScrollAndZoom finds the matching entry by Type.
        /// </summary>
        private void CreateScrollZoneSizeSelections()
        {
            ScrollZoneSizeSelections = new ObservableCollection<ScrollZoneSizeItem>();

            var narrow = new ScrollZoneSizeItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Narrow"),
                Type = ScrollZoneSizeType.Narrow
            };
            ScrollZoneSizeSelections.Add(narrow);

            var normal = new ScrollZoneSizeItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Normal"),
                Type = ScrollZoneSizeType.Normal
            };
            ScrollZoneSizeSelections.Add(normal);

            var wide = new ScrollZoneSizeItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Wide"),
                Type = ScrollZoneSizeType.Wide
            };
            ScrollZoneSizeSelections.Add(wide);
        }

        /// <summary>
        /// Same six entries, in the same order, as the left and right lists. The catch block in
        /// OnSelectedMiddleButtonItemChanged relies on MiddleButtonClick being at index 2.
        /// </summary>
        private void CreateClickActionMiddleSelections()
        {
            ClickActionMiddleSelections = new ObservableCollection<ClickActionItem>();

            var click = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };
            ClickActionMiddleSelections.Add(click);

            var shortcut = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };
            ClickActionMiddleSelections.Add(shortcut);

            var middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };
            ClickActionMiddleSelections.Add(middleClick);

            var doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };
            ClickActionMiddleSelections.Add(doubleClick);

            var run = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };
            ClickActionMiddleSelections.Add(run);

            var none = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };
            ClickActionMiddleSelections.Add(none);
        }

        /// <summary>
        /// The right-button catch block relies on ShortcutMenu being at index 1 in this list.
        /// </summary>
        private void CreateClickActionRightSelections()
        {
            ClickActionRightSelections = new ObservableCollection<ClickActionItem>();

            var click = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };
            ClickActionRightSelections.Add(click);

            var shortcut = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };
            ClickActionRightSelections.Add(shortcut);

            var middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };
            ClickActionRightSelections.Add(middleClick);

            var doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };
            ClickActionRightSelections.Add(doubleClick);

            var run = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };
            ClickActionRightSelections.Add(run);

            var none = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };
            ClickActionRightSelections.Add(none);
        }

        /// <summary>
        /// Only this method sets m_iClickActionBaseCount (six). The count is applied to all three
        /// button lists because they are built with the same entries.
        /// </summary>
        private void CreateClickActionLeftSelections()
        {
            ClickActionLeftSelections = new ObservableCollection<ClickActionItem>();

            var click = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click
            };
            ClickActionLeftSelections.Add(click);

            var shortcut = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu
            };
            ClickActionLeftSelections.Add(shortcut);

            var middleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick
            };
            ClickActionLeftSelections.Add(middleClick);

            var doubleClick = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick
            };
            ClickActionLeftSelections.Add(doubleClick);

            var run = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run
            };
            ClickActionLeftSelections.Add(run);

            var none = new ClickActionItem
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing
            };
            ClickActionLeftSelections.Add(none);

            m_iClickActionBaseCount = ClickActionLeftSelections.Count;
        }

        /// <summary>
        /// Maps a slider position back to a stored value using a two-piece linear scale that pins
        /// the default to the slider midpoint: the lower half spans minimum to default and the
        /// upper half spans default to maximum. Example with slider 0..10 (middle 5, half-range 5)
        /// and default 2: position 7.5 gives (7.5-5)*(10-2)/5+2 = 6, and position 2.5 gives
        /// (2.5-0)*(2-0)/5+0 = 1.
        /// </summary>
        private double ConvertFromSlider(Slider TargetSlider, double dSliderValue, double dDefValue)
        {
            if (TargetSlider != null)
            {
                double dMaximumSlider = TargetSlider.Maximum;
                double dMinimumSlider = TargetSlider.Minimum;
                double dMiddleSlider = (dMaximumSlider + dMinimumSlider) / 2;
                double dRangeSlider = (dMaximumSlider - dMinimumSlider) / 2;

                // A zero-width slider has no scale, so its single value is returned.
                if (dRangeSlider == 0)
                {
                    return dMaximumSlider;
                }
                else if (dDefValue == dMaximumSlider || dDefValue == dMinimumSlider)
                {
                    // With the default at either end there is no interior point to pin to the
                    // midpoint. Positions and stored values then share one scale and pass through
                    // unchanged.
                    return dSliderValue;
                }
                else if (dSliderValue > dMiddleSlider)
                {
                    return ((dSliderValue - dMiddleSlider) * (dMaximumSlider - dDefValue) / dRangeSlider + dDefValue);
                }
                else if (dSliderValue < dMiddleSlider)
                {
                    return ((dSliderValue - dMinimumSlider) * (dDefValue - dMinimumSlider) / dRangeSlider + dMinimumSlider);
                }
                else
                {
                    // Exactly at the midpoint the result is the default.
                    return dDefValue;
                }
            }
            else
            {
                // Without a slider there is no range to scale against, so the default is returned
                // rather than the position.
                return dDefValue;
            }
        }

        /// <summary>
        /// Inverse of ConvertFromSlider: stored values above the default map into the upper half of
        /// the slider, values below it into the lower half. Same example (0..10, default 2): stored
        /// 6 gives (6-2)*5/(10-2)+5 = 7.5, and stored 1 gives (1-0)*5/(2-0)+0 = 2.5. These match
        /// the positions above, and the default itself gives 5.
        /// </summary>
        private double ConvertToSlider(Slider TargetSlider, double dDriverValue, double dDefValue)
        {
            if (TargetSlider != null)
            {
                double dMaximumSlider = TargetSlider.Maximum;
                double dMinimumSlider = TargetSlider.Minimum;
                double dMiddleSlider = (dMaximumSlider + dMinimumSlider) / 2;
                double dRangeSlider = (dMaximumSlider - dMinimumSlider) / 2;

                if (dDefValue == dMaximumSlider || dDefValue == dMinimumSlider)
                {
                    return dDriverValue;
                }
                else if (dDriverValue > dDefValue)
                {
                    return ((dDriverValue - dDefValue) * dRangeSlider / (dMaximumSlider - dDefValue) + dMiddleSlider);
                }
                else if (dDriverValue < dDefValue)
                {
                    return ((dDriverValue - dMinimumSlider) * dRangeSlider / (dDefValue - dMinimumSlider) + dMinimumSlider);
                }
                else
                {
                    return dMiddleSlider;
                }
            }
            else
            {
                // With no slider the default comes back, not the stored value.
                return dDefValue;
            }
        }

        #region Properties

        /// <summary>
        /// Each command is created on first read and reused after that, so bindings always see the
        /// same instance. The other command properties follow this pattern.
        /// </summary>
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
        /// The list is assigned once in CreateLaunchActionSelections. Later additions and removals
        /// notify through the ObservableCollection itself.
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
        /// Auto-properties with no change notification. They are assigned during construction
        /// before any view binds, and are only changed in place after that.
        /// </summary>
        public ObservableCollection<ClickActionItem> ClickActionLeftSelections { get; set; }
        public ObservableCollection<ClickActionItem> ClickActionMiddleSelections { get; set; }
        public ObservableCollection<ClickActionItem> ClickActionRightSelections { get; set; }

        /// <summary>
        /// Holds the initial page only. Later page changes go through TransitionSubScreen, and this
        /// property raises no notification.
        /// </summary>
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

        /// <summary>
        /// The binding sees a slider position while the working copy stores the driver value;
        /// conversion applies only once the buttons view exists. Unlike the other slider
        /// properties, the setter raises notification only when the converted value actually
        /// changes.
        /// </summary>
        public double DoubleClickSpeed
        {
            get
            {
                if (m_buttonsView == null)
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
                    double dResult = ConvertFromSlider(m_buttonsView.DblClickSpeedSlider, value, m_touchpadButton_def.dDoubleClickSpeed);
                    if (m_touchpadButton.dDoubleClickSpeed != dResult)
                    {
                        m_touchpadButton.dDoubleClickSpeed = dResult;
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
        /// Keeps circular and inertial scrolling mutually exclusive. Switching circular scrolling
        /// from off to on forces inertial scrolling off and notifies for it. Switching off, or
        /// setting on while already on, leaves inertial scrolling alone.
        /// </summary>
        public bool IsCircularScrollingOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bCircularScrollingOn;
            }
            set
            {
                if (!m_touchpadScrollAndZoom.bCircularScrollingOn
                    && value)
                {
                    m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn = !value;
                    RaisePropertyChanged<bool>("IsInertialScrollingScrollZoomOn");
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
        /// Derived value: true only when the four-finger left/right swipe is available and gestures
        /// are on. IsGesturesOn raises its change so bound controls re-evaluate.
        /// </summary>
        public bool Is4FingerSwipeLREnabled
        {
            get
            {
                return m_touchpadGestureSettings.b4FingerSwipeLREnabled && m_touchpadGestureSettings.bGesturesEnabled;

            }
        }

        /// <summary>
        /// Also notifies Is4FingerSwipeLREnabled, which depends on bGesturesEnabled.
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
        /// Mirror of IsCircularScrollingOn: turning inertial scrolling on from off turns circular
        /// scrolling off.
        /// </summary>
        public bool IsInertialScrollingScrollZoomOn
        {
            get
            {
                return m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            }
            set
            {
                if (!m_touchpadScrollAndZoom.bInertialScrollingScrollZoomOn
                    && value)
                {
                    m_touchpadScrollAndZoom.bCircularScrollingOn = !value;
                    RaisePropertyChanged<bool>("IsCircularScrollingOn");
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
        /// Setting true also marks the current page unsaved, which is what lets Cancel reload it.
        /// Setting false, as Save and Cancel do, leaves the saved markers as they are. Sub-screens
        /// count as their parent page because m_wCurrentPageView does not change for them.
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
        /// Read from configuration on every get; nothing here caches or notifies.
        /// </summary>
        public bool IsZigzagGestureUIEnable
        {
            get
            {
                return Configuration.Instance.IsTouchpadUIWithZigzagGesture();
            }
        }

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
        /// Besides storing the switch, may write button settings straight to configuration. If the
        /// touchpad is turned off while the persisted sensitivity already has it off, buttons are
        /// switched off, saved and tagged as disabled by the touchpad. If it is turned on while the
        /// persisted value is on and buttons carry that tag, they are switched back on, saved, and
        /// the tag is cleared.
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

                // Reads the persisted settings, not the working copy, so the branch taken depends
                // on what was last saved.
                TouchpadSensitivity currentTouchpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();

                if (!value)
                {
                    if (!currentTouchpadSensitivity.bTouchpadEnable)
                    {
                        IsButtonsOn = value;

                        // Marks the buttons page saved, so a later Cancel on that page does not
                        // reload over this write.
                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = true;
                    }
                }
                else
                {
                    if (currentTouchpadSensitivity.bTouchpadEnable 
                        && m_touchpadButton.bDisabledByTouchpad)
                    {
                        IsButtonsOn = value;

                        Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                        m_bIsButtonsSaved = true;
                        m_touchpadButton.bDisabledByTouchpad = false;
                    }
                }

                RaisePropertyChanged<bool>("IsTouchpadOn");
            }
        }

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

        /// <summary>
        /// Slider-backed like PointerSpeed, TouchPressure, TappingSpeed, ScrollSpeed and
        /// PanScrollSpeed. The getter converts the stored value to a slider position against the
        /// default copy, and the setter converts it back. While the owning view is null, both pass
        /// the raw value through.
        /// </summary>
        public double PalmBlocker
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    return m_touchpadSensitivity.dTouchGuard;
                }
                else
                {
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, m_touchpadSensitivity.dTouchGuard, m_touchpadSensitivity_def.dTouchGuard);
                }
            }
            set
            {
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dTouchGuard = value;
                }
                else
                {
                    m_touchpadSensitivity.dTouchGuard = ConvertFromSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, value, m_touchpadSensitivity_def.dTouchGuard);
                }
                RaisePropertyChanged<double>("PalmBlocker");
            }
        }

        /// <summary>
        /// Anchored on the gesture defaults and the gestures view's slider.
        /// </summary>
        public double PanScrollSpeed
        {
            get
            {
                if (m_gesturesView == null)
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
                if (m_gesturesView == null)
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = value;
                }
                else
                {
                    m_touchpadGestureSettings.dPanScrollSpeed = ConvertFromSlider(m_gesturesView.PanScrollSpeedSlider, value, m_touchpadGestureSettings_def.dPanScrollSpeed);
                }
                RaisePropertyChanged<double>("PanScrollSpeed");
            }
        }

        public double PointerSpeed
        {
            get
            {
                if (m_touchpadSensitivitySettingsView == null)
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
                if (m_touchpadSensitivitySettingsView == null)
                {
                    m_touchpadSensitivity.dPointerSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dPointerSpeed = ConvertFromSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, value, m_touchpadSensitivity_def.dPointerSpeed);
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

        public double ScrollSpeed
        {
            get
            {
                if (m_scrollAndZoomView == null)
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
                if (m_scrollAndZoomView == null)
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = value;
                }
                else
                {
                    m_touchpadScrollAndZoom.dScrollSpeed = ConvertFromSlider(m_scrollAndZoomView.ScrollSpeedSlider, value, m_touchpadScrollAndZoom_def.dScrollSpeed);
                }
                RaisePropertyChanged<double>("ScrollSpeed");
            }
        }

        /// <summary>
        /// Writes the item's ActionType into the working copy's assignment, which is what Save
        /// persists. A null value clears the selection but keeps the last assignment. The
        /// registered handler runs when this setter raises notification.
        /// </summary>
        public ClickActionItem SelectedLeftButtonItem
        {
            get
            {
                return m_selectedLeftButtonItem;
            }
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

        /// <summary>
        /// Unlike the button selections, a null value is not stored: the previous item and its
        /// assignment remain, though notification is still raised. A non-null item writes its
        /// ActionType as the stored assignment.
        /// </summary>
        public LaunchActionItem SelectedMultiFingerGestureQuickLaunchItem
        {
            get
            {
                return m_selectedMultiFingerGestureQuickLaunchItem;
            }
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

        /// <summary>
        /// Copies the item's Type into the working copy's zone size.
        /// </summary>
        public ScrollZoneSizeItem SelectedScrollZoneSizeItem
        {
            get
            {
                return m_selectedScrollZoneSizeItem;
            }
            set
            {
                m_selectedScrollZoneSizeItem = value;
                m_touchpadScrollAndZoom.ZoneSize = value.Type;
                RaisePropertyChanged<ScrollZoneSizeItem>("SelectedScrollZoneSizeItem");
            }
        }

        /// <summary>
        /// Uses the tapping sub-screen's slider, so its conversion depends on that view, not the
        /// sensitivity view.
        /// </summary>
        public double TappingSpeed
        {
            get
            {
                if (m_touchpadSensitivityTappingView == null)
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
                if (m_touchpadSensitivityTappingView == null)
                {
                    m_touchpadSensitivity.dTappingSpeed = value;
                }
                else
                {
                    m_touchpadSensitivity.dTappingSpeed = ConvertFromSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, value, m_touchpadSensitivity_def.dTappingSpeed);
                }
                RaisePropertyChanged<double>("TappingSpeed");
            }
        }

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
                    return ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, m_touchpadSensitivity.dTouchPressure, m_touchpadSensitivity_def.dTouchPressure);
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
                    m_touchpadSensitivity.dTouchPressure = ConvertFromSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, value, m_touchpadSensitivity_def.dTouchPressure);
                }
                RaisePropertyChanged<double>("TouchPressure");
            }
        }

        /// <summary>
        /// Like the properties below, read from configuration on every get with no caching or
        /// notification.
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

        #endregion
        #region Events Handlers

        /// <summary>
        /// Custom accessors update the delegate without a lock. Each pass combines or removes the
        /// handler on a snapshot and installs the result with Interlocked.CompareExchange, retrying
        /// if another thread changed the field in between, so concurrent subscriptions are not
        /// lost.
        /// </summary>
        public event EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> TransitionSubScreen
        {
            add
            {
                EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> previousHandler;
                EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> currentHandler = this.m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> newHandler = (EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>>)System.Delegate.Combine(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.m_eventTransitionSubScreen, 
                        newHandler, 
                        previousHandler);
                }
                while (currentHandler != previousHandler);
            }
            remove
            {
                EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> previousHandler;
                EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> currentHandler = m_eventTransitionSubScreen;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>> newHandler = 
                        (EventHandler<Library.Domain.EventArgs<Models.TransitionEventArgs>>)System.Delegate.Remove(
                        previousHandler, value);

                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.m_eventTransitionSubScreen, 
                        newHandler, 
                        previousHandler);
                }
                while (currentHandler != previousHandler);
            }
        }

        /// <summary>
        /// Wraps the name in a () =&gt; this.Property expression for the base class's
        /// expression-based notification. The name must match a property of this type, or
        /// Expression.Property throws.
        /// </summary>
        private void RaisePropertyChanged<T>(string propertyName)
        {
            RaisePropertyChanged<T>(Expression.Lambda<Func<T>>
                (Expression.Property(Expression.Constant(this), propertyName)));
        }

        /// <summary>
        /// Slides back from the multi-finger sub-screen to the gestures view. The in-transit flag
        /// stops a repeated call from raising the same slide twice, and going forward clears it.
        /// The page enum stays GesturesView throughout, so no Cancel runs here.
        /// </summary>
        private void BackToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;
            if (m_eventTransitionSubScreen != null && !m_bMultiFingerToGestureInTransit)
            {
                m_eventTransitionSubScreen(this, new Library.Domain.EventArgs<TransitionEventArgs>
                {
                    Data = new TransitionEventArgs { LeftToRight = true, View = m_gesturesView }
                });
            }
            m_bMultiFingerToGestureInTransit = true;
        }

        /// <summary>
        /// Slides back from the tapping sub-screen to the sensitivity view, with the same repeat
        /// guard as BackToGestures.
        /// </summary>
        private void BackToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;
            if (m_eventTransitionSubScreen != null && !m_bTappingToSensitivityInTransit)
            {
                m_eventTransitionSubScreen(this, new Library.Domain.EventArgs<TransitionEventArgs>
                {
                    Data = new TransitionEventArgs
                    {
                        LeftToRight = true,
                        View = m_touchpadSensitivitySettingsView
                    }
                });
            }
            m_bTappingToSensitivityInTransit = true;
        }

        /// <summary>
        /// Forward slide (right to left) to the tapping sub-screen. Example: two quick calls raise
        /// one transition, because the first sets m_bSensitivityToTappingInTransit and the second
        /// finds it already set.
        /// </summary>
        private void GoToTappingSettings()
        {
            m_bTappingToSensitivityInTransit = false;
            if (m_eventTransitionSubScreen != null && !m_bSensitivityToTappingInTransit)
            {
                m_eventTransitionSubScreen(this, new Library.Domain.EventArgs<TransitionEventArgs>
                {
                    Data = new TransitionEventArgs
                    {
                        LeftToRight = false,
                        View = m_touchpadSensitivityTappingView
                    }
                });
            }
            m_bSensitivityToTappingInTransit = true;
        }

        /// <summary>
        /// Tab switch: Cancel first discards unsaved edits on the page being left. LeftToRight is
        /// true when coming from a tab further right in enum order. For example, moving from
        /// ScrollZoomView (2) to ButtonsView (1) gives true, and moving from SensitivityView (0)
        /// gives false.
        /// </summary>
        private void NavigateToButtons()
        {
            if (m_wCurrentPageView != WindowTabEnum.ButtonsView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    m_eventTransitionSubScreen(this,
                                               new Library.Domain.EventArgs<TransitionEventArgs>
                                               {
                                                   Data = new TransitionEventArgs
                                                   {
                                                       LeftToRight = m_currentTabIndex > (int)WindowTabEnum.ButtonsView,
                                                       View = m_buttonsView
                                                   }
                                               });
                    // Updated only when a subscriber received the transition. Without one, Save,
                    // Cancel and Default keep acting on the previous page while m_currentTabIndex
                    // still moves.
                    m_wCurrentPageView = WindowTabEnum.ButtonsView;
                }
                m_currentTabIndex = (int)WindowTabEnum.ButtonsView;
            }
        }

        /// <summary>
        /// Gestures is the last tab, so the slide is always right to left. The multi-finger flag is
        /// cleared first, even when already on this page, so the sub-screen can be entered again.
        /// </summary>
        private void NavigateToGestures()
        {
            m_bGestureToMultiFingerInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.GesturesView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    this.m_eventTransitionSubScreen.Invoke(this, new Library.Domain.EventArgs<TransitionEventArgs>
                    {
                        Data = new TransitionEventArgs { LeftToRight = false, View = m_gesturesView }
                    });
                    m_wCurrentPageView = WindowTabEnum.GesturesView;
                }
                m_currentTabIndex = (int)WindowTabEnum.GesturesView;
            }
        }

        /// <summary>
        /// Forward slide to the multi-finger sub-screen, guarded against repeats in the same way as
        /// GoToTappingSettings.
        /// </summary>
        private void NavigateToMultiFingerGestures()
        {
            m_bMultiFingerToGestureInTransit = false;
            if (m_eventTransitionSubScreen != null && !m_bGestureToMultiFingerInTransit)
            {
                m_eventTransitionSubScreen(this, new Library.Domain.EventArgs<TransitionEventArgs>
                {
                    Data = new TransitionEventArgs { LeftToRight = false, View = m_multiFingerTouchGesturesView }
                });
            }
            m_bGestureToMultiFingerInTransit = true;
        }

        /// <summary>
        /// Coming from GesturesView (3) gives LeftToRight true; coming from Sensitivity or Buttons
        /// gives false.
        /// </summary>
        private void NavigateToScrollAndZoom()
        {
            if (m_wCurrentPageView != WindowTabEnum.ScrollZoomView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    m_eventTransitionSubScreen.Invoke(this, new Library.Domain.EventArgs<TransitionEventArgs>
                    {
                        Data = new TransitionEventArgs
                        {
                            LeftToRight = m_currentTabIndex > (int)WindowTabEnum.ScrollZoomView,
                            View = m_scrollAndZoomView
                        }
                    });
                    m_wCurrentPageView = WindowTabEnum.ScrollZoomView;
                }
                m_currentTabIndex = (int)WindowTabEnum.ScrollZoomView;
            }
        }

        /// <summary>
        /// Sensitivity is the first tab, so the slide is always left to right. Clearing the tapping
        /// flag lets that sub-screen be entered again.
        /// </summary>
        private void NavigateToSensitivity()
        {
            m_bSensitivityToTappingInTransit = false;
            if (m_wCurrentPageView != WindowTabEnum.SensitivityView)
            {
                Cancel();
                if (m_eventTransitionSubScreen != null)
                {
                    m_eventTransitionSubScreen.Invoke(this, new Library.Domain.EventArgs<TransitionEventArgs>
                    {
                        Data = new TransitionEventArgs
                        {
                            LeftToRight = true,
                            View = m_touchpadSensitivitySettingsView
                        }
                    });
                    m_wCurrentPageView = WindowTabEnum.SensitivityView;
                }
                m_currentTabIndex = (int)WindowTabEnum.SensitivityView;
            }
        }

        /// <summary>
        /// Persists only the working copy of the current page and marks that page saved;
        /// sub-screens save with their parent page. The default branch covers GesturesView.
        /// Afterwards Save and Cancel stay disabled until the next edit.
        /// </summary>
        private void Save()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    // When the touchpad switch differs from the current configuration, the buttons
                    // follow it. They are enabled or disabled to match, tagged as disabled by the
                    // touchpad when off, and saved before the sensitivity settings.
                    if (m_touchpadSensitivity.bTouchpadEnable
                        != Configuration.Instance.CurrentTouchpadSensitivity.bTouchpadEnable)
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

                // These markers stop later sensitivity refreshes from rewriting pointer speed and
                // touch pressure until those values are edited again or Default runs.
                m_bIsPointerSpeedSaved = true;
                m_bIsTouchPressureSaved = true;

                break;
                case WindowTabEnum.ButtonsView:
                    Configuration.Instance.SaveTouchpadSettings(m_touchpadButton);
                    m_bIsButtonsSaved = true;
                    
                    // The custom Run entry is removed only when Defaults counted here since the
                    // last Save outnumber the Cancels. The counter then restarts at zero. Example:
                    // Default once (count 1) followed by Save removes the entry and resets the
                    // count to 0.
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
                    
                    // Same removal rule for the quick launch custom entry.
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
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Reverts the current page from configuration, but only while its saved marker is false,
        /// that is, after edits made since the last Save. Every tab navigation also calls this
        /// before switching pages.
        /// </summary>
        private void Cancel()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    // The sensitivity refresh respects the pointer speed and touch pressure
                    // markers, so those two values stay as they are if they were saved and not
                    // edited since.
                    TouchpadSensitivity currentCpadSensitivity = Configuration.Instance.GetTouchpadSensitivitySettings();
                    if (!m_bIsSensitivitySaved)
                    {
                        RefreshClickpadSensitivity(currentCpadSensitivity);
                    }
                    break;
                case WindowTabEnum.ButtonsView:
                    TouchpadButton currentCpadButton = Configuration.Instance.GetTouchpadButtonSettings();
                    if (!m_bIsButtonsSaved)
                    {
                        // Set before the reload, so that reselecting a stored Run assignment
                        // reaches the handlers' guard instead of opening the file dialog.
                        m_bRightButtonChangedRefCount = true;
                        m_bLeftButtonChangedRefCount = true;
                        m_bMiddleButtonChangedRefCount = true;
                        RefreshClickpadButton(currentCpadButton);
                    }

                    // Each Cancel offsets one pending Default count for a list that still holds a
                    // custom entry. The count never drops below zero.
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count 
                        && m_iLeftButtonChangedRunRefCount > 0)
                    {
                        m_iLeftButtonChangedRunRefCount--;
                    }

                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count 
                        && m_iMiddleButtonChangedRunRefCount > 0)
                    {
                        m_iMiddleButtonChangedRunRefCount--;
                    }

                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count 
                        && m_iRightButtonChangedRunRefCount > 0)
                    {
                        m_iRightButtonChangedRunRefCount--;
                    }
                    break;
                case WindowTabEnum.ScrollZoomView:
                    TouchpadScrollAndZoom currentCpadSAndZ = Configuration.Instance.GetTouchpadScrollAndZoom();
                    if (!m_bIsScrollZoomSaved)
                    {
                        RefreshClickpadScrollAndZoom(currentCpadSAndZ);
                    }
                    break;
                default:
                    TouchpadGestureSettings currentCpadGesture = Configuration.Instance.GetTouchpadGestureSettings();
                    if (!m_bIsGestureSaved)
                    {
                        // Guard set before the reload, for the same reason as on the buttons page.
                        m_bMultiFingerGestureQuickLaunchChangedRefCount = true;
                        RefreshClickpadGestureSettings(currentCpadGesture);
                    }

                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count
                        && m_iMultiFingerGestureQuickLaunchRunRefCount > 0)
                    {
                        m_iMultiFingerGestureQuickLaunchRunRefCount--;
                    }
                    break;
            }
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Loads fresh defaults from configuration into the current page through its Refresh
        /// method; nothing is saved. Save and Cancel are not set here, so any enabling comes from
        /// the registered change handlers reacting to the refreshed properties.
        /// </summary>
        private void Default()
        {
            switch (m_wCurrentPageView)
            {
                case WindowTabEnum.SensitivityView:
                    TouchpadSensitivity defCpadSensitivity
                        = Configuration.Instance.GetDefaultTouchpadSensitivitySettings();

                    // Cleared so the refresh applies the default pointer speed and touch pressure
                    // even after they were saved.
                    m_bIsPointerSpeedSaved = false;
                    m_bIsTouchPressureSaved = false;

                    RefreshClickpadSensitivity(defCpadSensitivity);
                    break;
                case WindowTabEnum.ButtonsView:
                    TouchpadButton defCpadButton = Configuration.Instance.GetDefaultTouchpadButtonSettings();
                    // Unlike Cancel, the guards are cleared here, so reselection during the
                    // refresh goes through the handlers' normal path.
                    m_bLeftButtonChangedRefCount = false;
                    m_bRightButtonChangedRefCount = false;
                    m_bMiddleButtonChangedRefCount = false;
                    RefreshClickpadButton(defCpadButton);

                    // Counts a Default that left a custom entry in the list. Save later removes
                    // that entry unless a Cancel offsets the count.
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
                    TouchpadScrollAndZoom defCpadSAndZ = Configuration.Instance.GetDefaultTouchpadScrollAndZoom();
                    RefreshClickpadScrollAndZoom(defCpadSAndZ);
                    break;
                default:
                    TouchpadGestureSettings defCpadGesture = Configuration.Instance.GetDefaultTouchpadGestureSettings();
                    RefreshClickpadGestureSettings(defCpadGesture);

                    // Same counting for the quick launch custom entry.
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        m_iMultiFingerGestureQuickLaunchRunRefCount++;
                    }
                    break;
            }
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Copies a settings object into the working copy. Bound values go through the properties
        /// so notifications fire; region sizes and flags are assigned as plain fields. Circular
        /// scrolling is applied before inertial, so a source with both on ends with circular off,
        /// unless the working copy already had both on.
        /// </summary>
        private void RefreshClickpadScrollAndZoom(TouchpadScrollAndZoom touchpadScrollAndZoom)
        {
            IsCircularScrollingOn = touchpadScrollAndZoom.bCircularScrollingOn;
            IsInertialScrollingScrollZoomOn = touchpadScrollAndZoom.bInertialScrollingScrollZoomOn;
            IsScrollAndZoomOn = touchpadScrollAndZoom.bScrollAndZoomOn;
            IsZoomOn = touchpadScrollAndZoom.bZoomOn;
            if (m_scrollAndZoomView != null)
            {
                // ScrollSpeed's setter converts the position straight back, so the working copy
                // ends up with the source's stored speed. This round trip runs only once the view
                // exists.
                ScrollSpeed = ConvertToSlider(m_scrollAndZoomView.ScrollSpeedSlider, touchpadScrollAndZoom.dScrollSpeed, m_touchpadScrollAndZoom_def.dScrollSpeed);
            }
            // Matched by Type; the first matching entry wins.
            SelectedScrollZoneSizeItem = ScrollZoneSizeSelections.FirstOrDefault(item => (
                item.Type == touchpadScrollAndZoom.ZoneSize));
            m_touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight
                = touchpadScrollAndZoom.iDefaultHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth
                = touchpadScrollAndZoom.iDefaultLeftSliderRegionWidth;
            m_touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth
                = touchpadScrollAndZoom.iDefaultVerticalScrollRegionWidth;
            m_touchpadScrollAndZoom.iHorizontalScrollRegionHeight
                = touchpadScrollAndZoom.iHorizontalScrollRegionHeight;
            m_touchpadScrollAndZoom.iVerticalScrollingFlags
                = touchpadScrollAndZoom.iVerticalScrollingFlags;
            m_touchpadScrollAndZoom.iSliderZoneConfigFlagsEx
                = touchpadScrollAndZoom.iSliderZoneConfigFlagsEx;
        }

        /// <summary>
        /// Applies a gesture settings object: bound switches through properties, the remaining
        /// fields directly, and the quick launch selection last. The exe path must be copied before
        /// SetSelectedMultiFingerGestureQuickLaunchItem runs, because that method reads the path
        /// from the working copy rather than from its argument.
        /// </summary>
        private void RefreshClickpadGestureSettings(TouchpadGestureSettings touchpadGesture)
        {
            IsGesturesOn = touchpadGesture.bGesturesEnabled;
            IsFlickOn = touchpadGesture.bFlickOn;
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
                PanScrollSpeed = ConvertToSlider(m_gesturesView.PanScrollSpeedSlider, touchpadGesture.dPanScrollSpeed, m_touchpadGestureSettings_def.dPanScrollSpeed);
            }
            m_touchpadGestureSettings.i2FHorizontalScrollingFlags
                = touchpadGesture.i2FHorizontalScrollingFlags;
            m_touchpadGestureSettings.i2FVerticalScrollingFlags
                = touchpadGesture.i2FVerticalScrollingFlags;
            m_touchpadGestureSettings.i2FingerSliderZoneConfigFlagsEx
                = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            m_touchpadGestureSettings.iDisableGesture
                = touchpadGesture.iDisableGesture;
            m_touchpadGestureSettings.iPinchFlags
                = touchpadGesture.iPinchFlags;
            m_touchpadGestureSettings.iTwistConfig
                = touchpadGesture.iTwistConfig;
            m_touchpadGestureSettings.iMultiFingerPressAssignment
                = touchpadGesture.iMultiFingerPressAssignment;
            m_touchpadGestureSettings.sMultiFingerPressExePathString
                = touchpadGesture.sMultiFingerPressExePathString;
            m_touchpadGestureSettings.i4FingerHorizontalConfig
                = touchpadGesture.i4FingerHorizontalConfig;
            m_touchpadGestureSettings.i4FingerVerticalConfig
                = touchpadGesture.i4FingerVerticalConfig;
            m_touchpadGestureSettings.b4FingerSwipeUp
                = touchpadGesture.b4FingerSwipeUp;
            m_touchpadGestureSettings.b4FingerSwipeDown
                = touchpadGesture.b4FingerSwipeDown;
            m_touchpadGestureSettings.b4FingerSwipeLR
                = touchpadGesture.b4FingerSwipeLR;

            SetSelectedMultiFingerGestureQuickLaunchItem(touchpadGesture);
        }

        /// <summary>
        /// Selects the last list entry whose ActionType equals the stored assignment, so an
        /// existing custom Run entry wins over the base one. For a Run assignment with a non-empty
        /// file name, it replaces the custom entry with a fresh one named after the file and
        /// selects that entry instead.
        /// </summary>
        private void SetSelectedMultiFingerGestureQuickLaunchItem(TouchpadGestureSettings touchpadGesture)
        {
            SelectedMultiFingerGestureQuickLaunchItem =
                m_launchActionSelections.LastOrDefault(item =>
                                                       ((int)item.ActionType ==
                                                        touchpadGesture.iMultiFingerPressAssignment));
            if (touchpadGesture.iMultiFingerPressAssignment == (int)LaunchActionType.Run)
            {
                string exeFile =
                    Path.GetFileNameWithoutExtension(
                        m_touchpadGestureSettings.sMultiFingerPressExePathString);

                // Path.GetFileNameWithoutExtension returns null for a null path and an empty
                // string when the path has no file name; both cases keep the LastOrDefault choice.
                if (exeFile != null && !exeFile.Equals(""))
                {
                    if (m_iLaunchActionBaseCount < LaunchActionSelections.Count)
                    {
                        LaunchActionSelections.RemoveAt(LaunchActionSelections.Count - 1);
                    }

                    var selectedItem = new LaunchActionItem
                    {
                        Text = exeFile,
                        ActionType = LaunchActionType.Run,
                        Value = 1
                    };
                    LaunchActionSelections.Add(selectedItem);

                    SelectedMultiFingerGestureQuickLaunchItem =
                        LaunchActionSelections[LaunchActionSelections.Count - 1];
                }
            }
        }

        /// <summary>
        /// Applies a button settings object and rebuilds the three selections. Paths and
        /// assignments are copied into m_touchpadButton first, because the lookups compare against
        /// the working copy. Each Selected*ButtonItem assignment goes through its setter, which
        /// writes the assignment back and, once handlers are registered, reaches the Run handlers.
        /// </summary>
        private void RefreshClickpadButton(TouchpadButton setting)
        {
            IsButtonsOn = setting.bButtonsEnabled;
            if (m_buttonsView != null)
            {
                DoubleClickSpeed = ConvertToSlider(m_buttonsView.DblClickSpeedSlider, setting.dDoubleClickSpeed, m_touchpadButton_def.dDoubleClickSpeed);
            }
            IsThreeButtonTouchpad = setting.bThreeButtonTouchpad;
            m_touchpadButton.sLeftButtonExePath
                = setting.sLeftButtonExePath;
            m_touchpadButton.sRightButtonExePath
                = setting.sRightButtonExePath;
            m_touchpadButton.sMiddleButtonExePath
                = setting.sMiddleButtonExePath;
            m_touchpadButton.iLeftButtonAssignment
                = setting.iLeftButtonAssignment;
            m_touchpadButton.iRightButtonAssignment
                = setting.iRightButtonAssignment;
            m_touchpadButton.iMiddleButtonAssignment
                = setting.iMiddleButtonAssignment;

            SelectedLeftButtonItem =
                ClickActionLeftSelections.LastOrDefault(item =>
                                                        ((int)item.ActionType ==
                                                         m_touchpadButton.iLeftButtonAssignment));
            // For a stored Run assignment with a usable path, the custom entry is rebuilt so its
            // text shows the current file. Example: a list holding seven entries drops the old
            // custom entry to reach six, then adds the new one to return to seven.
            if (setting.iLeftButtonAssignment == (int)ClickActionType.Run)
            {
                var exeFile =
                    Path.GetFileNameWithoutExtension(
                        m_touchpadButton.sLeftButtonExePath);
                if (exeFile != null && !exeFile.Equals(""))
                {
                    if (m_iClickActionBaseCount < ClickActionLeftSelections.Count)
                    {
                        ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                    }

                    var selectedItem = new ClickActionItem
                    {
                        Text = exeFile,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionLeftSelections.Add(selectedItem);

                    SelectedLeftButtonItem =
                        ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                }
            }

            // The middle list follows the same lookup-then-rebuild pattern as the left list.
            SelectedMiddleButtonItem =
                ClickActionMiddleSelections.LastOrDefault(item => (
                    (int)item.ActionType == m_touchpadButton.iMiddleButtonAssignment));
            if (setting.iMiddleButtonAssignment == (int)ClickActionType.Run)
            {
                var exeFile = Path.GetFileNameWithoutExtension(m_touchpadButton.sMiddleButtonExePath);
                if (exeFile != null && (!exeFile.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionMiddleSelections.Count)
                    {
                        ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                    }

                    var selectedItem = new ClickActionItem
                    {
                        Text = exeFile,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionMiddleSelections.Add(selectedItem);

                    SelectedMiddleButtonItem =
                        ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                }
            }

            // The right list follows the same pattern.
            SelectedRightButtonItem =
                ClickActionRightSelections.LastOrDefault(item => (
                    (int)item.ActionType == m_touchpadButton.iRightButtonAssignment));
            if (setting.iRightButtonAssignment == (int)ClickActionType.Run)
            {
                var exeFile = Path.GetFileNameWithoutExtension(m_touchpadButton.sRightButtonExePath);
                if (exeFile != null && (!exeFile.Equals("")))
                {
                    if (m_iClickActionBaseCount < ClickActionRightSelections.Count)
                    {
                        ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                    }

                    var selectedItem = new ClickActionItem
                    {
                        Text = exeFile,
                        ActionType = ClickActionType.Run,
                        Value = 1
                    };
                    ClickActionRightSelections.Add(selectedItem);

                    SelectedRightButtonItem =
                        ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                }
            }
        }

        /// <summary>
        /// Applies a sensitivity object. IsTouchpadOn goes first, and its setter may save button
        /// settings to configuration, so refreshes run from Cancel and Default can persist button
        /// state. Slider values go through the properties only when their view exists.
        /// </summary>
        private void RefreshClickpadSensitivity(TouchpadSensitivity setting)
        {
            IsTouchpadOn = setting.bTouchpadEnable;

            if (m_touchpadSensitivityTappingView != null)
            {
                TappingSpeed = ConvertToSlider(m_touchpadSensitivityTappingView.TappingSpeedSlider, setting.dTappingSpeed, m_touchpadSensitivity_def.dTappingSpeed);
            }
            
            IsTapToClickOn = setting.bTapToClick;

            if (m_touchpadSensitivitySettingsView != null)
            {
                PalmBlocker = ConvertToSlider(m_touchpadSensitivitySettingsView.PalmBlockerSlider, setting.dTouchGuard, m_touchpadSensitivity_def.dTouchGuard);
            }
            
            IsPalmBlockerOn = setting.bTouchGuardTurnOn;
            
            // Skipped while the saved marker is set, so a Cancel after a Save keeps the saved
            // pointer speed and touch pressure.
            if (!m_bIsPointerSpeedSaved && m_touchpadSensitivitySettingsView != null)
            {
                PointerSpeed = ConvertToSlider(m_touchpadSensitivitySettingsView.PtSpeedSlider, setting.dPointerSpeed, m_touchpadSensitivity_def.dPointerSpeed);
            }

            if (!m_bIsTouchPressureSaved && m_touchpadSensitivitySettingsView != null)
            {
                TouchPressure = ConvertToSlider(m_touchpadSensitivitySettingsView.TouchPressureSlider, setting.dTouchPressure, m_touchpadSensitivity_def.dTouchPressure);
            }

            IsTapDragLockOn = setting.bDragLock;

            IsZigzagGestureOn = setting.bZigzagGesture;
            // Fields without a bound property are copied directly.
            m_touchpadSensitivity.iGestures = setting.iGestures;
            m_touchpadSensitivity.iPalmDetectConfig = setting.iPalmDetectConfig;
        }

        #endregion
    }
}
