/*
 * View model for the gesture page. When built, it loads touchpad gesture settings from
 * Configuration and exposes ten gesture flags as bindable booleans that read and write straight
 * through to the held settings. Each setter raises PropertyChanged through the
 * NotifyPropertyChanged base, which keeps bound checkboxes and the stored settings in step.
 * RefreshGestureSettings copies a settings instance into the held one, raising a change for every
 * flag and copying the remaining fields without notification. Name and ViewModelID come from the
 * page view model contract.
 */
using System;
using System.Linq.Expressions;
using ValleLor.Library;
using Welberex.ElroLio.SystemAccess;
using TouchpadGestureSettings = Welberex.ElroLio.Models.TouchpadGestureSettings;

namespace ValleLor
{
    public class GestureViewModel : NotifyPropertyChanged, IPageViewModel
    {
        #region Constructors
        public GestureViewModel()
        {
            // This runs inside the constructor, so the first property reads from any binding
            // already return stored values.
            LoadConfigurations();
        }
        #endregion

        /// <summary>
        /// Every Is* property reads or writes a field of this value, so it holds the page's current
        /// state.
        /// </summary>
        private TouchpadGestureSettings m_touchpadSettings;

        #region IpageViewModel Supported Members
        public string Name
        {
            get 
            {
                Version version = Environment.OSVersion.Version;
                // On Environment.OSVersion 6.2 the page title uses the IDS_GeneralGesture key
                // instead of IDS_Gesture.
                if (version.Major == 6 && version.Minor == 2)
                {
                    return Localization.GetLocalizedStringResource("IDS_GeneralGesture");
                }
                else
                {
                    return Localization.GetLocalizedStringResource("IDS_Gesture");
                }
            }
        }
        public string ViewModelID
        {
            // Fixed identifier for this page that does not depend on language.
            get { return "viewGesture"; }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Reload the configurations.
        /// </summary>
        private void LoadConfigurations()
        {
            m_touchpadSettings = Configuration.Instance.GetTouchpadGestureSettings();
            // Passing the held settings back into itself leaves every value as it was; the effect
            // is that each flag setter fires PropertyChanged.
            RefreshGestureSettings(m_touchpadSettings);
        }
        #endregion

        #region Public Properties

        public bool Is1FSelectOn
        {
            get { return m_touchpadSettings.b1FSelectEnabled; }
            // There is no equality check, so every assignment writes the field and raises
            // PropertyChanged, even when the value is the same. The other nine flags follow the
            // same pattern.
            set
            {
                m_touchpadSettings.b1FSelectEnabled = value;
                this.RaisePropertyChanged(() => Is1FSelectOn);
            }
        }

        public bool Is1FActivateOn
        {
            get { return m_touchpadSettings.b1FActivateEnabled; }
            set
            {
                m_touchpadSettings.b1FActivateEnabled = value;
                this.RaisePropertyChanged(() => Is1FActivateOn);
            }
        }

        public bool Is1FDragOn
        {
            get { return m_touchpadSettings.b1FDragEnabled; }
            set
            {
                m_touchpadSettings.b1FDragEnabled = value;
                this.RaisePropertyChanged(() => Is1FDragOn);
            }
        }

        public bool Is2FShowPopMenuOn
        {
            get { return m_touchpadSettings.b2FPopupEnabled; }
            set
            {
                m_touchpadSettings.b2FPopupEnabled = value;
                this.RaisePropertyChanged(() => Is2FShowPopMenuOn);
            }
        }

        public bool Is2FScrollOn
        {
            get { return m_touchpadSettings.bPanScrollEnabled; }
            set
            {
                m_touchpadSettings.bPanScrollEnabled = value;
                this.RaisePropertyChanged(() => Is2FScrollOn);
            }
        }

        public bool Is2FZoomOn
        {
            get { return m_touchpadSettings.bPinchZoomEnabled; }
            set
            {
                m_touchpadSettings.bPinchZoomEnabled = value;
                this.RaisePropertyChanged(() => Is2FZoomOn);
            }
        }

        public bool Is2FRotateOn
        {
            get { return m_touchpadSettings.bRotateEnabled; }
            set
            {
                m_touchpadSettings.bRotateEnabled = value;
                this.RaisePropertyChanged(() => Is2FRotateOn);
            }
        }

        public bool Is3FFlickUpOn
        {
            get { return m_touchpadSettings.b3FingerSwipeUp; }
            set
            {
                m_touchpadSettings.b3FingerSwipeUp = value;
                this.RaisePropertyChanged(() => Is3FFlickUpOn);
            }
        }

        public bool Is3FFlickDownOn
        {
            get { return m_touchpadSettings.b3FingerSwipeDown; }
            set
            {
                m_touchpadSettings.b3FingerSwipeDown = value;
                this.RaisePropertyChanged(() => Is3FFlickDownOn);
            }
        }

        public bool Is3FFlickLROn
        {
            get { return m_touchpadSettings.b3FingerSwipeLR;}
            set
            {
                m_touchpadSettings.b3FingerSwipeLR = value;
                this.RaisePropertyChanged(() => Is3FFlickLROn);
            }
        }

        /// <summary>
        /// Assigning through the ten flag properties notifies the UI for each one. The fields below
        /// have no bound property and are copied without notification.
        /// </summary>
        public void RefreshGestureSettings(TouchpadGestureSettings touchpadGesture)
        {
            Is1FSelectOn = touchpadGesture.b1FSelectEnabled;
            Is1FActivateOn = touchpadGesture.b1FActivateEnabled;
            Is1FDragOn = touchpadGesture.b1FDragEnabled;
            Is2FShowPopMenuOn = touchpadGesture.b2FPopupEnabled;
            Is2FScrollOn = touchpadGesture.bPanScrollEnabled;
            Is2FZoomOn = touchpadGesture.bPinchZoomEnabled;
            Is2FRotateOn = touchpadGesture.bRotateEnabled;
            Is3FFlickUpOn = touchpadGesture.b3FingerSwipeUp;
            Is3FFlickDownOn = touchpadGesture.b3FingerSwipeDown;
            Is3FFlickLROn = touchpadGesture.b3FingerSwipeLR;
            // The scroll, pinch, twist, multi-finger and four-finger fields are kept in
            // m_touchpadSettings so that TouchpadViewSettings carries them along with the flags.
            m_touchpadSettings.i2FHorizontalScrollingFlags = touchpadGesture.i2FHorizontalScrollingFlags;
            m_touchpadSettings.i2FVerticalScrollingFlags = touchpadGesture.i2FVerticalScrollingFlags;
            m_touchpadSettings.i2FingerSliderZoneConfigFlagsEx = touchpadGesture.i2FingerSliderZoneConfigFlagsEx;
            m_touchpadSettings.iDisableGesture = touchpadGesture.iDisableGesture;
            m_touchpadSettings.iPinchFlags = touchpadGesture.iPinchFlags;
            m_touchpadSettings.iTwistConfig = touchpadGesture.iTwistConfig;
            m_touchpadSettings.iMultiFingerPressAssignment = touchpadGesture.iMultiFingerPressAssignment;
            m_touchpadSettings.sMultiFingerPressExePathString = touchpadGesture.sMultiFingerPressExePathString;
            m_touchpadSettings.i4FingerHorizontalConfig = touchpadGesture.i4FingerHorizontalConfig;
            m_touchpadSettings.i4FingerVerticalConfig = touchpadGesture.i4FingerVerticalConfig;
            m_touchpadSettings.b4FingerSwipeUp = touchpadGesture.b4FingerSwipeUp;
            m_touchpadSettings.b4FingerSwipeDown = touchpadGesture.b4FingerSwipeDown;
            m_touchpadSettings.b4FingerSwipeLR = touchpadGesture.b4FingerSwipeLR;
            m_touchpadSettings.iMultiFingerGesture = touchpadGesture.iMultiFingerGesture;
            // The other fields the save compares, so that a refresh from the device leaves none of
            // them as it was loaded.
            m_touchpadSettings.bGesturesEnabled = touchpadGesture.bGesturesEnabled;
            m_touchpadSettings.bInertialPanScrollEnabled = touchpadGesture.bInertialPanScrollEnabled;
            m_touchpadSettings.iGestures = touchpadGesture.iGestures;
            m_touchpadSettings.bFlickOn = touchpadGesture.bFlickOn;
            m_touchpadSettings.bQuickLaunchOn = touchpadGesture.bQuickLaunchOn;
            m_touchpadSettings.dPanScrollSpeed = touchpadGesture.dPanScrollSpeed;
            m_touchpadSettings.b2FScrollReversed = touchpadGesture.b2FScrollReversed;
            m_touchpadSettings.iMultiFingerTapFlags = touchpadGesture.iMultiFingerTapFlags;
            m_touchpadSettings.b3FingerTap = touchpadGesture.b3FingerTap;
            m_touchpadSettings.b4FingerTap = touchpadGesture.b4FingerTap;
            m_touchpadSettings.bLeftEdgeSwipeOn = touchpadGesture.bLeftEdgeSwipeOn;
            m_touchpadSettings.bRightEdgeSwipeOn = touchpadGesture.bRightEdgeSwipeOn;
            m_touchpadSettings.bTopEdgeSwipeOn = touchpadGesture.bTopEdgeSwipeOn;
        }

        /// <summary>
        /// Builds () =&gt; this.&lt;propertyName&gt; as an expression tree so the base method can
        /// read the name back; for "Is2FZoomOn" with T as bool, it raises "Is2FZoomOn".
        /// Expression.Property throws ArgumentException for a name that is not a property of this
        /// type, and Lambda throws if T differs from the property type.
        /// </summary>
        private void RaisePropertyChanged<T>(string propertyName)
        {
            this.RaisePropertyChanged(Expression.Lambda<Func<T>>(
                Expression.Property(Expression.Constant(this), propertyName)));
        }

        public TouchpadGestureSettings TouchpadViewSettings
        {
            // Returns the held settings, including any edits made through the flag properties.
            get { return m_touchpadSettings; }
        }

        #endregion


    }
}
