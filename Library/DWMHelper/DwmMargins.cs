/*
 * How far the glass frame reaches into a window's client area from each edge, with the layout of
 * the Win32 MARGINS that DwmExtendFrameIntoClientArea takes. A negative margin spreads the glass
 * over the entire window.
 */
using System.Runtime.InteropServices;

namespace Welberex.ElroLio.Library.DWMHelper
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DwmMargins
    {
        // No glass inside the client area.
        public static readonly DwmMargins None = new DwmMargins();

        private int m_iLeftWidth;
        private int m_iRightWidth;
        private int m_iTopHeight;
        private int m_iBottomHeight;

        public int LeftWidth
        {
            get { return m_iLeftWidth; }
            set { m_iLeftWidth = value; }
        }

        public int RightWidth
        {
            get { return m_iRightWidth; }
            set { m_iRightWidth = value; }
        }

        public int TopHeight
        {
            get { return m_iTopHeight; }
            set { m_iTopHeight = value; }
        }

        public int BottomHeight
        {
            get { return m_iBottomHeight; }
            set { m_iBottomHeight = value; }
        }

        public bool IsEntireWindow
        {
            get { return m_iLeftWidth < 0 || m_iRightWidth < 0 || m_iTopHeight < 0 || m_iBottomHeight < 0; }
        }
    }
}
