/*
 * View model of the mouse page: the one mouse option, "disable the touchpad and pointstick while
 * a USB mouse is attached", with Save and Default. It creates no view.
 */
using ValleLor.Models;
using Welberex.ElroLio.Library.Commands;
using Welberex.ElroLio.Library.ViewModels;
using Welberex.ElroLio.SystemAccess;

namespace Welberex.ElroLio.ViewModels
{
    public class MouseViewModel : ViewModel
    {
        #region Private Members

        private DelegateCommand m_saveCommand;

        private DelegateCommand m_defaultCommand;

        private bool m_bSaveEnabled;

        private TouchpadMouseDetectionSettings m_mouseDetection;

        #endregion

        #region Constructor

        /// <summary>
        /// The setting is read from Configuration once here, so a change made elsewhere later is
        /// not seen until a new view model is built.
        /// </summary>
        public MouseViewModel()
        {
            m_mouseDetection = new TouchpadMouseDetectionSettings();
            m_mouseDetection.m_bDisableTouchpadPointstickWithUsbMouseOn = Configuration.Instance.GetDisableTouchpadPointstickWithUSBMouseOn();
        }

        #endregion

        #region Public properties

        public bool IsDisableTouchpadPointstickWithUSBMouseOn
        {
            get
            {
                return m_mouseDetection.m_bDisableTouchpadPointstickWithUsbMouseOn;
            }
            set
            {
                // Only a real change raises the event and enables Save, so writing the current
                // value again leaves Save as it was.
                if (m_mouseDetection.m_bDisableTouchpadPointstickWithUsbMouseOn != value)
                {
                    m_mouseDetection.m_bDisableTouchpadPointstickWithUsbMouseOn = value;
                    RaisePropertyChanged(() => IsDisableTouchpadPointstickWithUSBMouseOn);
                    IsSaveEnabled = true;
                }
            }
        }

        public bool IsSaveEnabled
        {
            get
            {
                return m_bSaveEnabled;
            }
            // Every set raises the event, even when the value does not change.
            set
            {
                m_bSaveEnabled = value;
                RaisePropertyChanged(() => IsSaveEnabled);
            }
        }

        public DelegateCommand SaveCommand
        {
            get
            {
                // The command is built on first read and the same instance is returned after that,
                // so every binding shares one command.
                if (m_saveCommand == null)
                {
                    m_saveCommand = new DelegateCommand(Save);
                }
                return m_saveCommand;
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

        #endregion

        #region Private Methods

        private void Save()
        {
            // The whole m_mouseDetection object is passed, and Save then stays off until the next
            // real change.
            Configuration.Instance.SaveTouchpadSettings(m_mouseDetection);
            IsSaveEnabled = false;
        }

        // Shows the driver's default; Save writes it, as on the other pages.
        private void Default()
        {
            // The value goes through the property setter, so the view is notified and Save is
            // enabled. When the default equals the current value, nothing changes and Save stays
            // as it was.
            IsDisableTouchpadPointstickWithUSBMouseOn = Configuration.Instance.GetDefaultMouseDetectionSettings().m_bDisableTouchpadPointstickWithUsbMouseOn;
        }

        #endregion
    }
}
