/*
 * The data of a DWM event: which event it is, whether the window is maximized (for
 * WindowMaximizedChange) and whether desktop composition is on when the event is raised.
 */
using System;

namespace Welberex.ElroLio.Library.DWMHelper
{
    public class DwmEventArgs : EventArgs
    {
        private readonly DwmEvent m_event;
        private readonly bool m_fMaximized;
        private readonly bool m_fCompositionEnabled;

        public DwmEventArgs(DwmEvent dwmEvent)
            : this(dwmEvent, false)
        {
        }

        public DwmEventArgs(DwmEvent dwmEvent, bool maximized)
        {
            m_event = dwmEvent;
            m_fMaximized = maximized;
            // Read as the event is raised, so a CompositionChanged handler learns the new state.
            m_fCompositionEnabled = Dwm.Composition.Enabled;
        }

        public DwmEvent Event
        {
            get { return m_event; }
        }

        public bool Maximized
        {
            get { return m_fMaximized; }
        }

        public bool CompositionEnabled
        {
            get { return m_fCompositionEnabled; }
        }
    }
}
