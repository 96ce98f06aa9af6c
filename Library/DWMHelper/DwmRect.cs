/*
 * A rectangle with the layout of the Win32 RECT (left, top, right, bottom), as the DWM and User32
 * calls take it. X and Y move the rectangle and keep its size; Width and Height move the right
 * and bottom edges.
 */
using System.Runtime.InteropServices;

namespace Welberex.ElroLio.Library.DWMHelper
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DwmRect
    {
        private int m_iLeft;
        private int m_iTop;
        private int m_iRight;
        private int m_iBottom;

        public int Left
        {
            get { return m_iLeft; }
            set { m_iLeft = value; }
        }

        public int Top
        {
            get { return m_iTop; }
            set { m_iTop = value; }
        }

        public int Right
        {
            get { return m_iRight; }
            set { m_iRight = value; }
        }

        public int Bottom
        {
            get { return m_iBottom; }
            set { m_iBottom = value; }
        }

        public int X
        {
            get { return m_iLeft; }
            set
            {
                m_iRight = value + Width;
                m_iLeft = value;
            }
        }

        public int Y
        {
            get { return m_iTop; }
            set
            {
                m_iBottom = value + Height;
                m_iTop = value;
            }
        }

        public int Width
        {
            get { return m_iRight - m_iLeft; }
            set { m_iRight = m_iLeft + value; }
        }

        public int Height
        {
            get { return m_iBottom - m_iTop; }
            set { m_iBottom = m_iTop + value; }
        }

        public DwmSize Size
        {
            get { return new DwmSize { Width = Width, Height = Height }; }
        }

        //----------------------------------------------------------
        // As the Win32 PtInRect: the left and top edges are inside, the right and bottom ones are
        // not.
        //----------------------------------------------------------
        public bool Contains(int x, int y)
        {
            return x >= m_iLeft && x < m_iRight && y >= m_iTop && y < m_iBottom;
        }
    }
}
