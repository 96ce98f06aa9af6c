/*
 * Backs two settings pages for a pointing stick: one for sensitivity and one for button actions.
 * It exposes working copies of the stored settings as bindable properties, plus three lists of
 * click actions for the left, middle and right buttons. The constructor builds the action lists,
 * loads both settings objects through Configuration.Instance, registers change handlers, and only
 * then creates the views and the shared file dialog. Property setters write straight into the
 * working copies, and the change handlers turn on the Save, Cancel and Default flags. Save, Cancel
 * and Default act only on the page recorded in m_currentPageView, and navigating away first
 * discards that page's unsaved edits. Choosing the generic Run entry opens a file dialog and
 * appends one program entry to the end of that button's list; per-button counters suppress the
 * selection notifications that these list edits cause.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Microsoft.Win32;
using Welberex.ElroLio.Library;
using Welberex.ElroLio.Library.Commands;
using Welberex.ElroLio.Library.Domain;
using Welberex.ElroLio.Models;
using Welberex.ElroLio.Views.PointstickViews;
using Welberex.ElroLio.SystemAccess;
using System.IO;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio.ViewModels
{
    /// <summary>
    /// Serves as the DataContext for both SensitivityView and ButtonsView, so bindings on either
    /// page resolve against this one instance and its shared working copies.
    /// </summary>
    public class PointstickViewModel : NotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Sensitivity page, created once in CreateViews; it is shown first and is passed to the
        /// transition event when navigating back to it.
        /// </summary>
        private SensitivityView m_sensitivityView;

        /// <summary>
        /// Buttons page, created once in CreateViews and passed to the transition event by
        /// NavigateToButtons.
        /// </summary>
        private ButtonsView m_buttonsView;

        /// <summary>
        /// This and the next four command fields start null and are filled on first read by their
        /// matching properties, so each property returns the same command instance on every later
        /// read.
        /// </summary>
        private DelegateCommand m_cancelCommand;

        private DelegateCommand m_defaultCommand;

        private DelegateCommand m_navigateButtonsCommand;

        private DelegateCommand m_navigateSensitivityCommand;

        private DelegateCommand m_saveCommand;

        /// <summary>
        /// Item lists bound to the three button ComboBoxes. Each list starts with its built-in
        /// actions and may gain at most one extra Run entry at the end, which names a chosen
        /// program.
        /// </summary>
        private ObservableCollection<ClickActionItem> m_clickActionLeftSelections;

        private ObservableCollection<ClickActionItem> m_clickActionMiddleSelections;

        private ObservableCollection<ClickActionItem> m_clickActionRightSelections;

        /// <summary>
        /// Current selection for each button. The property setters also copy the chosen ActionType
        /// into the matching assignment field of m_pointstickButton.
        /// </summary>
        private ClickActionItem m_selectedLeftButtonItem;

        private ClickActionItem m_selectedMiddleButtonItem;

        private ClickActionItem m_selectedRightButtonItem;

        /// <summary>
        /// Page that Save, Cancel and Default act on. Its default value is SensitivityView, which
        /// matches the view CreateViews shows first. It changes only when a navigation actually
        /// raised the transition event.
        /// </summary>
        private WindowTabEnum m_currentPageView;

        /// <summary>
        /// Delegate list behind the TransitionSubScreen event. The navigation methods read it
        /// directly to raise the event.
        /// </summary>
        private EventHandler<EventArgs<TransitionEventArgs>> m_transitionSubScreen;

        /// <summary>
        /// This and the next two flags back the enable state of the Cancel, Default and Save
        /// buttons. OnValueChanged and the selection handlers turn them on; Save and Cancel turn
        /// the first two off again.
        /// </summary>
        private bool m_bCancelEnabled;

        private bool m_bDefaultEnabled;
               
        private bool m_bSaveEnabled;       
       
        /// <summary>
        /// Counts pending selection notifications to ignore for the left button. Each list edit or
        /// selection made while handling the Run entry adds one. A Run-placeholder notification
        /// seen while the count is above zero consumes one and returns early. The handler resets
        /// the count to zero when it runs to its end.
        /// </summary>
        private uint m_iLeftButtonChangedRefCount;

        /// <summary>
        /// Same counting scheme as the left counter, applied to the middle button's list and
        /// handler.
        /// </summary>
        private uint m_iMiddleButtonChangedRefCount;

        /// <summary>
        /// Same counting scheme as the left counter, applied to the right button's list and
        /// handler.
        /// </summary>
        private uint m_iRightButtonChangedRefCount;

        /// <summary>
        /// Number of built-in entries in the left and right lists (6), taken from the right list
        /// after it is built. A list longer than this already holds an appended program entry. The
        /// left list shares this count because it is built with the same six items.
        /// </summary>
        private int m_iClickLeftRightActionBaseCount;

        /// <summary>
        /// Built-in entry count for the middle list: 7 when HasStickScrollingFeature adds the
        /// stick-scroll entry, otherwise 6.
        /// </summary>
        private int m_iClickMiddleActionBaseCount;

        /// <summary>
        /// Single dialog shared by all three buttons. It is created in CreateViews, after
        /// LoadConfigurations, so it does not exist while the initial settings are loaded.
        /// </summary>
        private OpenFileDialog m_openFileDialog;

        /// <summary>
        /// Working copy of the button settings. The bound properties read and write its fields
        /// directly, Save persists this object, and Cancel or Default overwrite its fields from a
        /// freshly read settings object.
        /// </summary>
        private PointstickButton m_pointstickButton;

        /// <summary>
        /// Working copy of the sensitivity settings, handled the same way as m_pointstickButton by
        /// the sensitivity properties, Save, Cancel and Default.
        /// </summary>
        private PointstickSensitivity m_pointstickSensitivity;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters. The lists must exist before LoadConfigurations selects items in them.
        /// The change handlers are attached only after the initial values and selections are set.
        /// CreateViews comes last, which is also when the file dialog is created.
        /// </summary>
        public PointstickViewModel()
        {
            CreateClickActionLeftSelections();
            CreateClickActionRightSelections();
            CreateClickActionMiddleSelections();
            // Fetches both settings objects and runs them through the refresh methods to set the
            // initial property values and ComboBox selections.
            LoadConfigurations();
            RegisterPropertyChangedHandler();
            CreateViews();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Attaches one callback per watched property through a PropertyChangedHandler bound to
        /// this instance. Six value properties share OnValueChanged, which only enables the page
        /// buttons. The three selection properties get their own handlers, which also deal with the
        /// Run entry. IsThreeButtonPointstick is not in the list, so changing it alone does not
        /// enable Save.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            var proerty = new PropertyChangedHandler(this);

            // The type argument must equal the property's type (double here) because
            // RegisterHandle builds a typed lambda expression from the property name.
            RegisterHandle<double>(proerty, "TappingSpeed", OnValueChanged);

            RegisterHandle<bool>(proerty, "IsPointstickOn", OnValueChanged);

            RegisterHandle<double>(proerty, "PointerSpeed", OnValueChanged);

            RegisterHandle<bool>(proerty, "IsTapToClickOn", OnValueChanged);

            RegisterHandle<bool>(proerty, "IsButtonsOn", OnValueChanged);

            RegisterHandle<double>(proerty, "DoubleClickSpeed", OnValueChanged);

            RegisterHandle<ClickActionItem>(proerty, "SelectedLeftButtonItem", OnSelectedLeftButtonItemChanged);

            RegisterHandle<ClickActionItem>(proerty, "SelectedRightButtonItem", OnSelectedRightButtonItemChanged);

            RegisterHandle<ClickActionItem>(proerty, "SelectedMiddleButtonItem", OnSelectedMiddleButtonItemChanged);
        }

        /// <summary>
        /// Both settings objects are read before either refresh runs. The refresh methods copy
        /// fields into m_pointstickButton and m_pointstickSensitivity, so passing those same
        /// objects here copies each field onto itself. The useful effect is the property
        /// notifications and ComboBox selections the refresh produces.
        /// </summary>
        private void LoadConfigurations()
        {
            m_pointstickSensitivity = Configuration.Instance.GetPointstickSensitivitySettings();
            m_pointstickButton = Configuration.Instance.GetPointstickButtonSettings();
            RefreshPointstickButton(m_pointstickButton);
            RefreshPointstickSensitivity(m_pointstickSensitivity);
        }

        // This function can raise up two events as below:
        // 1. The click action ComboBox SelectedItem changes (The ComboBox select item changes).
        // 2. The click action ComboBox ItemSource changes (It has been initialized by binding an argument,
        // so it causes the ComboBox select item changed).
        private void OnSelectedLeftButtonItemChanged(object obj)
        {
            // A null selection, such as when LastOrDefault finds no matching item, skips
            // everything, including the button flags. Only the generic Run placeholder (Value 0)
            // opens the dialog. A program entry added below carries Value 1, so selecting it again
            // skips the dialog path and just enables the buttons.
            if (SelectedLeftButtonItem != null)
            {

                // This event is raise by scenario 2.
                // Show the open file dialog, choose path and display the file name.
                if ((SelectedLeftButtonItem.ActionType == ClickActionType.Run)
                    && (SelectedLeftButtonItem.Value == 0))
                {

                    // This event is raise by scenario 2.
                    // It will not show the open file dialog and just return.
                    if (m_iLeftButtonChangedRefCount != 0)
                    {
                        // The counter is unsigned but is decremented only when nonzero, so it
                        // cannot wrap. Example: when the user picks a program while a previous
                        // program entry exists, the count reaches 2 (one for the removal, one for
                        // the add), so up to two echoed placeholder notifications are swallowed
                        // here.
                        m_iLeftButtonChangedRefCount--;
                        return;
                    }

                    // Anything thrown while probing the stored path or showing the dialog lands in
                    // the catch below, which drops the path and falls back to a fixed entry.
                    try
                    {
                        string initialDirectoryString;
                        string fileNameString;
                        // File.Exists returns false rather than throwing for a null, empty or
                        // missing path. Only a path that still exists seeds the dialog's folder
                        // and file name. Otherwise both are cleared, so the shared dialog does not
                        // keep a location left from another button.
                        if(File.Exists(m_pointstickButton.sLeftButtonExePath))
                        {
                            initialDirectoryString = Path.GetDirectoryName(m_pointstickButton.sLeftButtonExePath);
                            fileNameString = Path.GetFileName(m_pointstickButton.sLeftButtonExePath);
                        }
                        else
                        {
                            initialDirectoryString = "";
                            fileNameString = "";
                        }
                        m_openFileDialog.FileName = fileNameString;
                        m_openFileDialog.InitialDirectory = initialDirectoryString;
                        // ShowDialog returns a nullable bool; anything but true, including null,
                        // is handled as a cancel in the else branch.
                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            // This event is raise by scenario 1.
                            // Select the path and set it as the new SelectedItem.
                            m_pointstickButton.sLeftButtonExePath = m_openFileDialog.FileName;
                            // Example: a chosen file named tool.exe gives the entry text tool.
                            string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sLeftButtonExePath);
                            // the user changes the seleced item every time,
                            // and it should erase original selectd item
                            if (m_iClickLeftRightActionBaseCount < ClickActionLeftSelections.Count)
                            {
                                // With six built-in entries and seven in the list, the old program
                                // entry at index 6 is removed, so the list never holds more than
                                // one. The count is raised before the removal so that any
                                // selection notification the edit produces is absorbed rather than
                                // reopening the dialog.
                                ++m_iLeftButtonChangedRefCount;
                                ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            }
                            // Raised once more to cover the add and the reselection that follow.
                            ++m_iLeftButtonChangedRefCount;
                            ClickActionItem action = new ClickActionItem()
                            {
                                Text = actionName,
                                ActionType = ClickActionType.Run,
                                Value = 1,
                            };
                            ClickActionLeftSelections.Add(action);
                            // Setting the property re-enters this handler with the new entry.
                            // Because that entry's Value is 1, the re-entrant call skips the
                            // dialog, resets the counter and enables the buttons.
                            SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                        }
                        // The user doesn't select the path but push the "Cancel" btn or "Close" btn.
                        // So it should clear current selections and restore to the path that still preserves right now:
                        // the last item, which is the program entry when there is one.
                        else
                        {
                            // Removing and re-adding the last item, then selecting it, moves the
                            // ComboBox off the placeholder. Example: with only the six built-in
                            // entries, the last one is Do Nothing, so cancelling the dialog
                            // selects Do Nothing and the left assignment becomes DoNothing.
                            ClickActionItem currentAction = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                            ++m_iLeftButtonChangedRefCount;
                            ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                            ClickActionLeftSelections.Add(currentAction);
                            SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
                        }
                    }
                    catch (Exception)
                    {
                        // On failure the stored path is cleared and the selection falls back to
                        // index 0, the Click entry, so the setter writes Click into the left
                        // assignment.
                        m_pointstickButton.sLeftButtonExePath = "";
                        SelectedLeftButtonItem = ClickActionLeftSelections[0];
                    }

                }
                // Reached after a non-Run selection and after a completed dialog path, so any
                // count left over from the edits above is dropped here.
                m_iLeftButtonChangedRefCount = 0;

                // Any real selection change marks the buttons page as having unsaved edits.
                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        private void OnSelectedMiddleButtonItemChanged(object obj)
        {
            // Same flow as the left handler, but the size test uses m_iClickMiddleActionBaseCount
            // (6 or 7), and the failure fallback index differs.
            if (SelectedMiddleButtonItem != null)
            {
                // This event is raise by scenario 2.
                // Show the open file dialog, choose path and display the file name.
                if ((SelectedMiddleButtonItem.ActionType == ClickActionType.Run)
                    && (SelectedMiddleButtonItem.Value == 0))
                {

                    // This event is raise by scenario 2.
                    // It will not show the open file dialog and just return.
                    if (m_iMiddleButtonChangedRefCount != 0)
                    {
                        m_iMiddleButtonChangedRefCount--;
                        return;
                    }

                    try
                    {

                        string initialDirectoryString;
                        string fileNameString;
                        // The shared dialog is seeded from the middle button's own path, so it
                        // does not open on the folder last used for another button.
                        if (File.Exists(m_pointstickButton.sMiddleButtonExePath))
                        {
                            initialDirectoryString = Path.GetDirectoryName(m_pointstickButton.sMiddleButtonExePath);
                            fileNameString = Path.GetFileName(m_pointstickButton.sMiddleButtonExePath);
                        }
                        else
                        {
                            initialDirectoryString = "";
                            fileNameString = "";
                        }
                        m_openFileDialog.FileName = fileNameString;
                        m_openFileDialog.InitialDirectory = initialDirectoryString;
                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            // This event is raise by scenario 1.
                            // Select the path and set it as the new SelectedItem.
                            m_pointstickButton.sMiddleButtonExePath = m_openFileDialog.FileName;
                            string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sMiddleButtonExePath);
                            // the user changes the seleced item every time,
                            // and it should erase original selectd item
                            if (m_iClickMiddleActionBaseCount < ClickActionMiddleSelections.Count)
                            {
                                // Example: with stick scrolling the base count is 7, so an eighth
                                // item at index 7 is the previous program entry and is removed
                                // first.
                                ++m_iMiddleButtonChangedRefCount;
                                ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            }
                            ++m_iMiddleButtonChangedRefCount;
                            ClickActionItem action = new ClickActionItem()
                            {
                                Text = actionName,
                                ActionType = ClickActionType.Run,
                                Value = 1,
                            };
                            ClickActionMiddleSelections.Add(action);
                            SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                        }
                        // The user doesn't select the path but push the "Cancel" btn or "Close" btn.
                        // So it should clear current selections and restore to the path that still preserves right now:
                        // the last item, which is the program entry when there is one.
                        else
                        {
                            // Without a program entry the last item is Do Nothing in either
                            // layout, because Do Nothing is added after the optional stick-scroll
                            // entry.
                            ClickActionItem currentAction = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                            ++m_iMiddleButtonChangedRefCount;
                            ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                            ClickActionMiddleSelections.Add(currentAction);
                            SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
                        }
                    }
                    catch (Exception)
                    {
                        m_pointstickButton.sMiddleButtonExePath = "";
                        // Falls back to index 2, which is Middle Button Click in both layouts,
                        // because the optional entry comes after index 4.
                        SelectedMiddleButtonItem = ClickActionMiddleSelections[2];
                    }

                }
                m_iMiddleButtonChangedRefCount = 0;

                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        private void OnSelectedRightButtonItemChanged(object obj)
        {
            // Mirrors the left handler with its own counter and path. The base-count test reuses
            // the left/right count because this list holds the same six built-in entries.
            if (SelectedRightButtonItem != null)
            {
                // This event is raise by scenario 2.
                // Show the open file dialog, choose path and display the file name.
                if ((SelectedRightButtonItem.ActionType == ClickActionType.Run)
                    && (SelectedRightButtonItem.Value == 0))
                {

                    // This event is raise by scenario 2.
                    // It will not show the open file dialog and just return.
                    if (m_iRightButtonChangedRefCount != 0)
                    {
                        m_iRightButtonChangedRefCount--;
                        return;
                    }

                    try
                    {
                        string initialDirectoryString;
                        string fileNameString;
                        if (File.Exists(m_pointstickButton.sRightButtonExePath))
                        {
                            initialDirectoryString = Path.GetDirectoryName(m_pointstickButton.sRightButtonExePath);
                            fileNameString = Path.GetFileName(m_pointstickButton.sRightButtonExePath);
                        }
                        else
                        {
                            initialDirectoryString = "";
                            fileNameString = "";
                        }
                        m_openFileDialog.FileName = fileNameString;
                        m_openFileDialog.InitialDirectory = initialDirectoryString;
                        if (m_openFileDialog.ShowDialog() == true)
                        {
                            // This event is raise by scenario 1.
                            // Select the path and set it as the new SelectedItem.
                            m_pointstickButton.sRightButtonExePath = m_openFileDialog.FileName;
                            string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sRightButtonExePath);
                            // the user changes the seleced item every time,
                            // and it should erase original selectd item
                            if (m_iClickLeftRightActionBaseCount < ClickActionRightSelections.Count)
                            {
                                // Example: a seventh item at index 6 is the previous program
                                // entry; it is removed under the counter before the new one is
                                // added.
                                ++m_iRightButtonChangedRefCount;
                                ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            }
                            ++m_iRightButtonChangedRefCount;
                            ClickActionItem action = new ClickActionItem()
                            {
                                Text = actionName,
                                ActionType = ClickActionType.Run,
                                Value = 1,
                            };
                            ClickActionRightSelections.Add(action);
                            SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                        }
                        // The user doesn't select the path but push the "Cancel" btn or "Close" btn.
                        // So it should clear current selections and restore to the path that still preserves right now:
                        // the last item, which is the program entry when there is one.
                        else
                        {
                            // With no program entry present, this reselects Do Nothing at index 5.
                            ClickActionItem currentAction = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                            ++m_iRightButtonChangedRefCount;
                            ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                            ClickActionRightSelections.Add(currentAction);
                            SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
                        }
                    }
                    catch (Exception)
                    {
                        m_pointstickButton.sRightButtonExePath = "";
                        // Falls back to index 1, the Shortcut Menu entry, so the right assignment
                        // becomes ShortcutMenu.
                        SelectedRightButtonItem = ClickActionRightSelections[1];
                    }

                }
                m_iRightButtonChangedRefCount = 0;

                IsSaveEnabled = true;
                IsCancelEnabled = true;
                IsDefaultEnabled = true;
            }
        }

        /// <summary>
        /// Shared by the six value properties. It ignores the new value and only marks the page as
        /// having unsaved edits.
        /// </summary>
        private void OnValueChanged(object obj)
        {
            IsSaveEnabled = true;
            IsCancelEnabled = true;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Both pages share this instance as their DataContext. CurrentView is set once, to the
        /// sensitivity page, matching the default m_currentPageView. Later page switches go through
        /// the TransitionSubScreen event, not this property.
        /// </summary>
        private void CreateViews()
        {
            m_sensitivityView = new SensitivityView() { DataContext = this };
            m_buttonsView = new ButtonsView() { DataContext = this };
            CurrentView = m_sensitivityView;
            // Default starts enabled, while Save and Cancel stay false until an edit enables them.
            IsDefaultEnabled = true;
            // Filter pairs are label|pattern: executables, shortcuts, then all files.
            // DereferenceLinks set to false makes the dialog return the .lnk path itself rather
            // than its target, so a chosen shortcut is stored as the shortcut.
            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*";
            m_openFileDialog.DereferenceLinks = false;
        }

        // Create the click action list items for middle button
        private void CreateClickActionMiddleSelections()
        {
            // Index layout that the handlers' fallbacks rely on: 0 Click, 1 Shortcut Menu, 2
            // Middle Button Click, 3 Double Click, 4 Run, optional 5 Stick Scroll, then Do
            // Nothing. The Run item leaves Value unset, and the handlers treat Value 0 as the
            // placeholder that opens the dialog.
            ClickActionMiddleSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem clickItem = new ClickActionItem()
                                        {
                                            Text = Localization.GetLocalizedStringResource("IDS_Click"),
                                            ActionType = ClickActionType.Click,
                                        };
            ClickActionMiddleSelections.Add(clickItem);

            ClickActionItem shortcutMenuItem = new ClickActionItem()
                                               {
                                                   Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                                                   ActionType = ClickActionType.ShortcutMenu,
                                               };
            ClickActionMiddleSelections.Add(shortcutMenuItem);

            ClickActionItem middleButtonClickItem = new ClickActionItem()
                                                    {
                                                        Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                                                        ActionType = ClickActionType.MiddleButtonClick,
                                                    };
            ClickActionMiddleSelections.Add(middleButtonClickItem);

            ClickActionItem doubleClickItem = new ClickActionItem()
                                              {
                                                  Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                                                  ActionType = ClickActionType.DoubleClick,
                                              };
            ClickActionMiddleSelections.Add(doubleClickItem);

            ClickActionItem runProgramItem = new ClickActionItem()
                                             {
                                                 Text = Localization.GetLocalizedStringResource("IDS_Run"),
                                                 ActionType = ClickActionType.Run,
                                             };
            ClickActionMiddleSelections.Add(runProgramItem);

            // Evaluated once here, so the list layout and m_iClickMiddleActionBaseCount reflect
            // the configuration at construction time.
            if (HasStickScrollingFeature)
            {
                ClickActionItem stickScrollItem = new ClickActionItem()
                                                  {
                                                      Text = Localization.GetLocalizedStringResource("IDS_StickScroll"),
                                                      ActionType = ClickActionType.StickScroll,
                                                  };
                ClickActionMiddleSelections.Add(stickScrollItem);
            }

            ClickActionItem nothingItem = new ClickActionItem()
                                          {
                                              Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                                              ActionType = ClickActionType.DoNothing,
                                          };
            ClickActionMiddleSelections.Add(nothingItem);
            // Taken before any program entry is appended, so it counts only built-in items.
            m_iClickMiddleActionBaseCount = ClickActionMiddleSelections.Count;
        }

        // Create the click action list items for right button
        private void CreateClickActionRightSelections()
        {
            // Layout: 0 Click, 1 Shortcut Menu, 2 Middle Button Click, 3 Double Click, 4 Run, 5 Do
            // Nothing. The right handler's fallback to index 1 depends on this order.
            ClickActionRightSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem clickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click,
            };
            ClickActionRightSelections.Add(clickItem);

            ClickActionItem shortcutMenuItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu,
            };
            ClickActionRightSelections.Add(shortcutMenuItem);

            ClickActionItem middleButtonClickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick,
            };
            ClickActionRightSelections.Add(middleButtonClickItem);

            ClickActionItem doubleClickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick,
            };
            ClickActionRightSelections.Add(doubleClickItem);

            ClickActionItem runProgramItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run,
            };
            ClickActionRightSelections.Add(runProgramItem);

            ClickActionItem nothingItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing,
            };
            ClickActionRightSelections.Add(nothingItem);
            // Both the left and the right code paths compare against this count, so the left list
            // must keep the same six built-in entries.
            m_iClickLeftRightActionBaseCount = ClickActionRightSelections.Count;
        }

        // Create the click action list items for left button
        private void CreateClickActionLeftSelections()
        {
            // Built with the same six entries as the right list, but records no base count of its
            // own. It runs first in the constructor, before the right list sets the shared count.
            // The left handler's fallback to index 0 depends on Click staying first.
            ClickActionLeftSelections = new ObservableCollection<ClickActionItem>();
            ClickActionItem clickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Click"),
                ActionType = ClickActionType.Click,
            };
            ClickActionLeftSelections.Add(clickItem);

            ClickActionItem shortcutMenuItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_ShortcutMenu"),
                ActionType = ClickActionType.ShortcutMenu,
            };
            ClickActionLeftSelections.Add(shortcutMenuItem);

            ClickActionItem middleButtonClickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_MiddleButtonClick"),
                ActionType = ClickActionType.MiddleButtonClick,
            };
            ClickActionLeftSelections.Add(middleButtonClickItem);

            ClickActionItem doubleClickItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoubleClick"),
                ActionType = ClickActionType.DoubleClick,
            };
            ClickActionLeftSelections.Add(doubleClickItem);

            ClickActionItem runProgramItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_Run"),
                ActionType = ClickActionType.Run,
            };
            ClickActionLeftSelections.Add(runProgramItem);

            ClickActionItem nothingItem = new ClickActionItem()
            {
                Text = Localization.GetLocalizedStringResource("IDS_DoNothing"),
                ActionType = ClickActionType.DoNothing,
            };
            ClickActionLeftSelections.Add(nothingItem);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Creates the command on first read and returns that same instance afterwards.
        /// </summary>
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
        /// Bound navigation command; NavigateToButtons discards unsaved edits on the current page
        /// before switching.
        /// </summary>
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
        /// Custom accessors update the delegate field without a lock. Each pass combines the
        /// handler into the current list and publishes it with CompareExchange only if the field
        /// still holds the list that was read. If another thread changed the field in the meantime,
        /// the loop retries with the newer list.
        /// </summary>
        public event EventHandler<EventArgs<TransitionEventArgs>> TransitionSubScreen
        {
            add
            {
                EventHandler<EventArgs<TransitionEventArgs>> oldHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = m_transitionSubScreen;
                do
                {
                    oldHandler = currentHandler;
                    // Delegate.Combine returns a new delegate and leaves oldHandler unchanged,
                    // which is what makes the compare-and-retry valid.
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref m_transitionSubScreen, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                EventHandler<EventArgs<TransitionEventArgs>> oldHandler;
                EventHandler<EventArgs<TransitionEventArgs>> currentHandler = m_transitionSubScreen;
                do
                {
                    oldHandler = currentHandler;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, and
                    // null when the last handler is removed.
                    EventHandler<EventArgs<TransitionEventArgs>> newHandler = (EventHandler<EventArgs<TransitionEventArgs>>)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref m_transitionSubScreen, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Replacing the list raises a change for the property. Adding or removing items is
        /// reported by the ObservableCollection itself, and the Run-entry edits in the handlers
        /// rely on that.
        /// </summary>
        public ObservableCollection<ClickActionItem> ClickActionLeftSelections
        {
            get
            {
                return m_clickActionLeftSelections;
            }
            set
            {
                m_clickActionLeftSelections = value;
                RaisePropertyChanged(() => ClickActionLeftSelections);
            }
        }

        public ObservableCollection<ClickActionItem> ClickActionMiddleSelections
        {
            get
            {
                return m_clickActionMiddleSelections;
            }
            set
            {
                m_clickActionMiddleSelections = value;
                RaisePropertyChanged(() => ClickActionMiddleSelections);
            }
        }

        public ObservableCollection<ClickActionItem> ClickActionRightSelections
        {
            get
            {
                return m_clickActionRightSelections;
            }
            set
            {
                m_clickActionRightSelections = value;
                RaisePropertyChanged(() => ClickActionRightSelections);
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification. It is set only in CreateViews, so
        /// changing it later would not update bindings.
        /// </summary>
        public FrameworkElement CurrentView { get; set; }

        #endregion

        #region DelegateCommand

        /// <summary>
        /// Cancel runs while m_currentPageView still names the old page, so it reloads that page's
        /// saved settings and drops unsaved edits before the switch. The new page is recorded only
        /// when a subscriber received the transition. With no subscriber, a later attempt cancels
        /// again and stays on the same page.
        /// </summary>
        private void NavigateToButtons()
        {
            if (m_currentPageView != WindowTabEnum.ButtonsView)
            {
                Cancel();
                if (m_transitionSubScreen != null)
                {
                    // Passes the target view and a direction flag: false for the buttons page,
                    // true for the sensitivity page.
                    m_transitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs()
                        {
                            LeftToRight = false,
                            View = m_buttonsView
                        }
                    });
                    m_currentPageView = WindowTabEnum.ButtonsView;
                }
            }
        }

        /// <summary>
        /// Mirror of NavigateToButtons, with the sensitivity view and the opposite direction flag.
        /// </summary>
        private void NavigateToSensitivity()
        {
            if (m_currentPageView != WindowTabEnum.SensitivityView)
            {
                Cancel();
                if (m_transitionSubScreen != null)
                {
                    m_transitionSubScreen(this, new EventArgs<TransitionEventArgs>()
                    {
                        Data = new TransitionEventArgs()
                        {
                            LeftToRight = true,
                            View = m_sensitivityView
                        }
                    });
                    m_currentPageView = WindowTabEnum.SensitivityView;
                }
            }
        }

        /// <summary>
        /// Reads and writes go straight to the working copy, so the bound toggle edits the object
        /// that Save later persists.
        /// </summary>
        public bool IsButtonsOn
        {
            get
            {
                return m_pointstickButton.bButtonsOn;
            }
            set
            {
                m_pointstickButton.bButtonsOn = value;
                RaisePropertyChanged(() => IsButtonsOn);
            }
        }

        /// <summary>
        /// Plain flag with notification on every set; bound to the Cancel button's enable state.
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
                RaisePropertyChanged(() => IsCancelEnabled);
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
                RaisePropertyChanged(() => IsDefaultEnabled);
            }
        }
        /// <summary>
        /// Write-through to the sensitivity working copy. Every set raises a change, even when the
        /// value is unchanged.
        /// </summary>
        public bool IsPointstickOn
        {
            get
            {
                return m_pointstickSensitivity.bPointstickOn;
            }
            set
            {
                m_pointstickSensitivity.bPointstickOn = value;
                RaisePropertyChanged(() => IsPointstickOn);
            }
        }

        public bool IsSaveEnabled
        {
            get
            {
                return m_bSaveEnabled;
            }
            set
            {
                m_bSaveEnabled = value;
                RaisePropertyChanged(() => IsSaveEnabled);
            }
        }

        public bool IsTapToClickOn
        {
            get
            {
                return m_pointstickSensitivity.bTapToClick;
            }
            set
            {
                m_pointstickSensitivity.bTapToClick = value;
                RaisePropertyChanged(() => IsTapToClickOn);
            }
        }

        /// <summary>
        /// Not registered for change handling, so setting it does not enable Save by itself.
        /// </summary>
        public bool IsThreeButtonPointstick
        {
            get
            {
                return m_pointstickButton.bThreeButtonPointstick;
            }
            set
            {
                m_pointstickButton.bThreeButtonPointstick = value;
                RaisePropertyChanged(() => IsThreeButtonPointstick);
            }
        }

        /// <summary>
        /// Write-through to the sensitivity working copy. Each set raises a change, which
        /// OnValueChanged turns into enabled page buttons.
        /// </summary>
        public double TappingSpeed
        {
            get
            {
                return m_pointstickSensitivity.dTappingSpeed;
            }
            set
            {
                m_pointstickSensitivity.dTappingSpeed = value;
                RaisePropertyChanged(() => TappingSpeed);
            }
        }

        public double PointerSpeed
        {
            get
            {
                return m_pointstickSensitivity.dPointerSpeed;
            }
            set
            {
                m_pointstickSensitivity.dPointerSpeed = value;
                RaisePropertyChanged(() => PointerSpeed);
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises a change only when the value differs, using
        /// exact double comparison. A refresh that sets the same speed therefore triggers no
        /// OnValueChanged.
        /// </summary>
        public double DoubleClickSpeed
        {
            get
            {
                return m_pointstickButton.dDoubleClickSpeed;
            }
            set
            {
                if (m_pointstickButton.dDoubleClickSpeed != value)
                {
                    m_pointstickButton.dDoubleClickSpeed = value;
                    RaisePropertyChanged(() => DoubleClickSpeed);
                }
            }
        }

        /// <summary>
        /// Queried from the configuration on every read. The middle list reads it once, while it is
        /// being built.
        /// </summary>
        public bool HasStickScrollingFeature
        {
            get
            {
                return Configuration.Instance.GeteeiStickScrollingFeature();
            }
        }

        /// <summary>
        /// Read-only; fetched from the configuration on every access.
        /// </summary>
        public bool HasPointstickMiddleButton
        {
            get
            {
                return Configuration.Instance.GetHasPointstickMiddleButton();
            }
        }

        /// <summary>
        /// Stores the item, then writes (int)ActionType into iLeftButtonAssignment. A null value is
        /// still stored and announced but leaves the previous assignment in place. Selecting the
        /// Run placeholder and selecting a program entry both write the Run value; the path field
        /// is what distinguishes them.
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
                    m_pointstickButton.iLeftButtonAssignment = (int)value.ActionType;
                }
                RaisePropertyChanged(() => SelectedLeftButtonItem);
            }
        }

        /// <summary>
        /// Same pattern as the left setter, writing into iMiddleButtonAssignment.
        /// </summary>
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
                    m_pointstickButton.iMiddleButtonAssignment = (int)value.ActionType;
                }
                RaisePropertyChanged(() => SelectedMiddleButtonItem);
            }
        }

        /// <summary>
        /// Same pattern as the left setter, writing into iRightButtonAssignment.
        /// </summary>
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
                    m_pointstickButton.iRightButtonAssignment = (int)value.ActionType;
                }
                RaisePropertyChanged(() => SelectedRightButtonItem);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the expression () =&gt; this.&lt;propertyName&gt; at run time and hands it to the
        /// expression-based overload, giving a string-name entry point. Expression.Property throws
        /// ArgumentException if no such property exists, and T must match the property type for
        /// Expression.Lambda to accept the body.
        /// </summary>
        private void RaisePropertyChanged<T>(String propertyName)
        {
            RaisePropertyChanged<T>(System.Linq.Expressions.Expression.Lambda<Func<T>>(System.Linq.Expressions.Expression.Property(System.Linq.Expressions.Expression.Constant(this), propertyName)));
        }

        /// <summary>
        /// Uses the same run-time expression build to register action for the named property. A
        /// misspelled name or mismatched T therefore fails at construction, inside
        /// RegisterPropertyChangedHandler.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, String propertyName, Action<Object> action)
        {
            handler.RegisterHandler(System.Linq.Expressions.Expression.Lambda<Func<T>>(System.Linq.Expressions.Expression.Property(System.Linq.Expressions.Expression.Constant(this), propertyName)), action);
        }

        /// <summary>
        /// Reloads stored settings for the current page only and runs them through that page's
        /// refresh method. The flags are set after the refresh because the refresh raises property
        /// changes whose handlers set Save and Cancel to true; setting them afterwards leaves both
        /// off.
        /// </summary>
        private void Cancel()
        {
            if (m_currentPageView == WindowTabEnum.ButtonsView)
            {
                // Reading a fresh object from the configuration, instead of reusing
                // m_pointstickButton, is what makes the in-memory edits disappear.
                PointstickButton setting = Configuration.Instance.GetPointstickButtonSettings();
                RefreshPointstickButton(setting);
            }
            else
            {
                PointstickSensitivity setting = Configuration.Instance.GetPointstickSensitivitySettings();
                RefreshPointstickSensitivity(setting);
            }
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Persists only the working copy for the page being shown; the SavePointstickSettings
        /// overload is chosen by the argument type. Edits on the other page cannot be pending,
        /// because navigation cancels them first.
        /// </summary>
        private void Save()
        {
            if (m_currentPageView == WindowTabEnum.ButtonsView)
            {
                Configuration.Instance.SavePointstickSettings(m_pointstickButton);
            }
            else
            {
                Configuration.Instance.SavePointstickSettings(m_pointstickSensitivity);
            }
            IsSaveEnabled = false;
            IsCancelEnabled = false;
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Loads default settings into the working copy through the same refresh path but writes
        /// nothing to the configuration. Only IsDefaultEnabled is set here, so the defaults are
        /// kept only if the user then saves.
        /// </summary>
        private void Default()
        {
            if (m_currentPageView == WindowTabEnum.ButtonsView)
            {
                PointstickButton setting = Configuration.Instance.GetDefaultPointstickButtonSettings();
                RefreshPointstickButton(setting);
            }
            else
            {
                PointstickSensitivity setting = Configuration.Instance.GetDefaultPointstickSensitivitySettings();
                RefreshPointstickSensitivity(setting);
            }
            IsDefaultEnabled = true;
        }

        /// <summary>
        /// Copies every field of setting into m_pointstickButton, partly through properties so
        /// bindings update, then picks each button's ComboBox item. LastOrDefault takes the last
        /// item with the matching action, so an existing program entry is preferred over the Run
        /// placeholder. When no item matches, null is selected and the handler ignores it.
        /// </summary>
        private void RefreshPointstickButton(PointstickButton setting)
        {
            // These three go through the properties to raise change notifications. The paths and
            // assignments below are written straight to the fields, since no property exposes
            // them.
            IsButtonsOn = setting.bButtonsOn;
            DoubleClickSpeed = setting.dDoubleClickSpeed;
            IsThreeButtonPointstick = setting.bThreeButtonPointstick;
            // Paths are copied before the selections below because the Run branches read the path
            // from the working copy.
            m_pointstickButton.sLeftButtonExePath = setting.sLeftButtonExePath;
            m_pointstickButton.sMiddleButtonExePath = setting.sMiddleButtonExePath;
            m_pointstickButton.sRightButtonExePath = setting.sRightButtonExePath;
            m_pointstickButton.iLeftButtonAssignment = setting.iLeftButtonAssignment;
            m_pointstickButton.iMiddleButtonAssignment = setting.iMiddleButtonAssignment;
            m_pointstickButton.iRightButtonAssignment = setting.iRightButtonAssignment;

            // Example: an assignment equal to (int)ClickActionType.DoubleClick selects index 3,
            // Double Click. If the stored value matches no item, the selection becomes null and
            // the assignment field keeps the stored value.
            SelectedLeftButtonItem = ClickActionLeftSelections.LastOrDefault(
                item => ((int)item.ActionType == m_pointstickButton.iLeftButtonAssignment));

            // this actions insert to the end of items of ComboBox.
            // After call SelectedLeftButtonItem, this function finish executing, 
            // but this event(e.g. raising OnSelectedLeftButtonItemChanged)  doesn't finish,
            // so it causes the ordering of event raising problem.
            // So, this code must behind SelectedLeftButtonItem for avoiding the event raising problem
            if (setting.iLeftButtonAssignment == (int)ClickActionType.Run)
            {
                // Example: a stored path ending in tool.exe yields an entry titled tool; an empty
                // path yields an entry with empty text.
                string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sLeftButtonExePath);
                // the user changes the seleced item every time,
                // and it should erase original selected item
                if (m_iClickLeftRightActionBaseCount < ClickActionLeftSelections.Count)
                {
                    // Counted as in the handler, so the selection notifications from replacing the
                    // old entry are not taken as a user pick of the placeholder and do not open
                    // the dialog.
                    ++m_iLeftButtonChangedRefCount;
                    ClickActionLeftSelections.RemoveAt(ClickActionLeftSelections.Count - 1);
                }
                ++m_iLeftButtonChangedRefCount;
                ClickActionItem action = new ClickActionItem()
                {
                    Text = actionName,
                    ActionType = ClickActionType.Run,
                    Value = 1,
                };
                ClickActionLeftSelections.Add(action);
                // Selecting the new entry writes the Run value into the assignment again, which it
                // already holds.
                SelectedLeftButtonItem = ClickActionLeftSelections[ClickActionLeftSelections.Count - 1];
            }

            // Same lookup for the middle list, whose layout may include Stick Scroll at index 5.
            SelectedMiddleButtonItem = ClickActionMiddleSelections.LastOrDefault(
                item => ((int)item.ActionType == m_pointstickButton.iMiddleButtonAssignment));
            // this actions insert to the end of items of ComboBox.
            // After call SelectedMiddleButtonItem, this function finish executing, 
            // but this event(e.g. raising OnSelectedMiddleButtonItemChanged)  doesn't finish,
            // so it causes the ordering of event raising problem.
            // So, this code must behind SelectedMiddleButtonItem for avoiding the event raising problem
            if (setting.iMiddleButtonAssignment == (int)ClickActionType.Run)
            {
                // Replaces any earlier program entry beyond m_iClickMiddleActionBaseCount with one
                // named after the stored middle path.
                string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sMiddleButtonExePath);
                // the user changes the seleced item every time,
                // and it should erase original selectd item
                if (m_iClickMiddleActionBaseCount < ClickActionMiddleSelections.Count)
                {
                    ++m_iMiddleButtonChangedRefCount;
                    ClickActionMiddleSelections.RemoveAt(ClickActionMiddleSelections.Count - 1);
                }
                ++m_iMiddleButtonChangedRefCount;
                ClickActionItem action = new ClickActionItem()
                {
                    Text = actionName,
                    ActionType = ClickActionType.Run,
                    Value = 1,
                };
                ClickActionMiddleSelections.Add(action);
                SelectedMiddleButtonItem = ClickActionMiddleSelections[ClickActionMiddleSelections.Count - 1];
            }

            // Same lookup for the right list, which shares the six-entry layout of the left list.
            SelectedRightButtonItem = ClickActionRightSelections.LastOrDefault(
                item => ((int)item.ActionType == m_pointstickButton.iRightButtonAssignment));
            // this actions insert to the end of items of ComboBox.
            // After call SelectedRightButtonItem, this function finish executing, 
            // but this event(e.g. raising OnSelectedRightButtonItemChanged)  doesn't finish,
            // so it causes the ordering of event raising problem.
            // So, this code must behind SelectedRightButtonItem for avoiding the event raising problem
            if (setting.iRightButtonAssignment == (int)ClickActionType.Run)
            {
                // Replaces any earlier program entry beyond the shared base count with one named
                // after the stored right path.
                string actionName = Path.GetFileNameWithoutExtension(m_pointstickButton.sRightButtonExePath);
                // the user changes the seleced item every time,
                // and it should erase original selectd item
                if (m_iClickLeftRightActionBaseCount < ClickActionRightSelections.Count)
                {
                    ++m_iRightButtonChangedRefCount;
                    ClickActionRightSelections.RemoveAt(ClickActionRightSelections.Count - 1);
                }
                ++m_iRightButtonChangedRefCount;
                ClickActionItem action = new ClickActionItem()
                {
                    Text = actionName,
                    ActionType = ClickActionType.Run,
                    Value = 1,
                };
                ClickActionRightSelections.Add(action);
                SelectedRightButtonItem = ClickActionRightSelections[ClickActionRightSelections.Count - 1];
            }
        }

        /// <summary>
        /// Pushes each sensitivity value through its property, so bindings and OnValueChanged see
        /// it. iGestures has no property and is copied directly into the working copy without
        /// notification.
        /// </summary>
        private void RefreshPointstickSensitivity(PointstickSensitivity setting)
        {
            IsPointstickOn = setting.bPointstickOn;
            TappingSpeed = setting.dTappingSpeed;
            IsTapToClickOn = setting.bTapToClick;
            PointerSpeed = setting.dPointerSpeed;
            IsTapToClickOn = setting.bTapToClick;
            m_pointstickSensitivity.iGestures = setting.iGestures;
        }

        /// <summary>
        /// The default value, SensitivityView, matches the first page shown.
        /// </summary>
        private enum WindowTabEnum
        {
            SensitivityView,
            ButtonsView
        }

        #endregion
    }
}
