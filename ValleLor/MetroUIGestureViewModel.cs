/*
 * Exposes the edge-swipe switches of one settings object as bindable booleans for the gesture
 * page. The constructor reads the settings from Configuration.Instance and pushes their values
 * through the property setters into that object. Only after that does it attach a
 * PropertyChangedHandler, so the first notifications reach no registered callback. Each setter
 * writes straight into the settings object and raises PropertyChanged.
 */
using ValleLor.Library;
using ValleLor.Models;
using Welberex.ElroLio.SystemAccess;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ValleLor
{
    public class MetroUIGestureViewModel : NotifyPropertyChanged, IPageViewModel
    {
        /// <summary>
        /// Every property reads and writes this object, so it must be assigned before any getter
        /// runs; TouchpadViewSettings hands out the same instance.
        /// </summary>
        private TouchpadMetroUIGestureSettings m_touchpadMetroUIGestureSettings;
        /// <summary>
        /// Looked up on each read, so it stays empty until a dictionary holding IDS_EdgeGesture is
        /// merged.
        /// </summary>
        public string Name
        {
            get
            {
                return Localization.GetLocalizedStringResource("IDS_EdgeGesture");
            }
        }

        public string ViewModelID
        {
            get
            {
                return ("viewMetroUIGesture");
            }
        }

        public MetroUIGestureViewModel()
        {
            LoadConfigurations();
            RegisterPropertyChangedHandler();
        }

        /// <summary>
        /// The handler is not kept in a field; its subscription to this instance's PropertyChanged
        /// event keeps it alive.
        /// </summary>
        private void RegisterPropertyChangedHandler()
        {
            var handler = new PropertyChangedHandler(this);
            RegisterHandle<bool>(handler, "IsTopEdgeSwipeOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsLeftEdgeSwipeOn", OnValueChanged);
            RegisterHandle<bool>(handler, "IsRightEdgeSwipeOn", OnValueChanged);
        }

        /// <summary>
        /// Builds () =&gt; this.&lt;propertyName&gt; at runtime so RegisterHandler can read the
        /// name back; an unknown name makes Expression.Property throw ArgumentException.
        /// </summary>
        private void RegisterHandle<T>(PropertyChangedHandler handler, string propertyName, Action<object, PropertyChangedEventArgs> action)
        {
            handler.RegisterHandler(Expression.Lambda<Func<T>>(
                Expression.Property(Expression.Constant(this, typeof(MetroUIGestureViewModel)), propertyName)), action);
        }

        private void OnValueChanged(object obj, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsTopEdgeSwipeOn":
                    break;
                case "IsLeftEdgeSwipeOn":
                    break;
                case "IsRightEdgeSwipeOn":
                    break;
            }
        }

        private void LoadConfigurations()
        {
            // The device's settings are copied into an object of their own: refreshing from the held
            // object itself would let the top switch's setter overwrite the bottom flag before it
            // is copied.
            m_touchpadMetroUIGestureSettings = new TouchpadMetroUIGestureSettings();
            RefreshGestureSettings(Configuration.Instance.GetTouchpadMetroUIGestureSettings());
        }

        /// <summary>
        /// Setters run first so bindings are notified. The direct copies afterwards also carry
        /// iMultiFingerGesture and bBottomEdgeSwipeOn, which no property sets on its own.
        /// </summary>
        public void RefreshGestureSettings(TouchpadMetroUIGestureSettings touchpadMetroUIGesture)
        {
            IsTopEdgeSwipeOn = touchpadMetroUIGesture.bTopEdgeSwipeOn;
            IsLeftEdgeSwipeOn = touchpadMetroUIGesture.bLeftEdgeSwipeOn;
            IsRightEdgeSwipeOn = touchpadMetroUIGesture.bRightEdgeSwipeOn;

            m_touchpadMetroUIGestureSettings.iMultiFingerGesture = touchpadMetroUIGesture.iMultiFingerGesture;
            m_touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = touchpadMetroUIGesture.bLeftEdgeSwipeOn;
            m_touchpadMetroUIGestureSettings.bRightEdgeSwipeOn = touchpadMetroUIGesture.bRightEdgeSwipeOn;
            m_touchpadMetroUIGestureSettings.bTopEdgeSwipeOn = touchpadMetroUIGesture.bTopEdgeSwipeOn;
            m_touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = touchpadMetroUIGesture.bBottomEdgeSwipeOn;
        }


        public bool IsRightEdgeSwipeOn
        {
            get
            {
                return (m_touchpadMetroUIGestureSettings.bRightEdgeSwipeOn);
            }
            set
            {
                m_touchpadMetroUIGestureSettings.bRightEdgeSwipeOn = value;
                RaisePropertyChanged(() => IsRightEdgeSwipeOn);
            }
        }

        private void RaisePropertyChanged<T>(string propertyName)
        {
            base.RaisePropertyChanged(Expression.Lambda<Func<T>>(
                Expression.Property(Expression.Constant(this, typeof(MetroUIGestureViewModel)), propertyName)));
        }

        public bool IsLeftEdgeSwipeOn
        {
            get
            {
                return (m_touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn);
            }
            set
            {
                m_touchpadMetroUIGestureSettings.bLeftEdgeSwipeOn = value;
                RaisePropertyChanged(() => IsLeftEdgeSwipeOn);
            }
        }

        /// <summary>
        /// Reads true only when both flags are set, e.g. top true and bottom false reads false;
        /// setting writes the value to both.
        /// </summary>
        public bool IsTopEdgeSwipeOn
        {
            get
            {
                return ((m_touchpadMetroUIGestureSettings.bTopEdgeSwipeOn)
                     && (m_touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn));
            }
            set
            {
                m_touchpadMetroUIGestureSettings.bTopEdgeSwipeOn = value;
                m_touchpadMetroUIGestureSettings.bBottomEdgeSwipeOn = value;
                RaisePropertyChanged(() => IsTopEdgeSwipeOn);
            }
        }

        /// <summary>
        /// Returns the held instance, not a copy, so a caller's edits change these properties
        /// without any notification.
        /// </summary>
        public TouchpadMetroUIGestureSettings TouchpadViewSettings
        {
            get
            {
                return (m_touchpadMetroUIGestureSettings);
            }
        }
    }
}
