/*
 * Holds an integer width and height and converts implicitly to and from WPF's double-based Size;
 * FromWpfSize and ToWpfSize just call those conversions. Equality compares both fields, and
 * ToString uses invariant culture so output does not vary by locale.
 */
using System;
using System.Globalization;

namespace Welberex.ElroLio.Library.DWMHelper
{
    public struct DwmSize
    {
        private int m_iWidth;
        public int Width
        {
            get { return m_iWidth; }
            set { m_iWidth = value; }
        }

        private int m_iHeight;
        public int Height
        {
            get { return m_iHeight; }
            set { m_iHeight = value; }
        }

        public override bool Equals(object obj)
        {
            // Only a boxed DwmSize can match; a Size with equal values returns false because no
            // conversion is applied here.
            if (obj == null || obj.GetType() != typeof(DwmSize)) return false;
            var obj1 = (DwmSize)obj;
            return (obj1.m_iWidth == m_iWidth && obj1.m_iHeight == m_iHeight);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator == (DwmSize objOne, DwmSize objTwo)
        {
            return objOne.Equals(objTwo);
        }

        public static bool operator != (DwmSize objOne, DwmSize objTwo)
        {
            return !objOne.Equals(objTwo);
        }

        public static implicit operator System.Windows.Size(DwmSize value)
        {
            return new System.Windows.Size { Width = value.m_iWidth, Height = value.m_iHeight };
        }

        public static implicit operator DwmSize(System.Windows.Size value)
        {
            // The casts truncate toward zero, so a Size of 10.9 by 3.2 becomes 10 by 3.
            return new DwmSize { m_iWidth = (int)value.Width, m_iHeight = (int)value.Height };
        }

        public static DwmSize FromWpfSize(System.Windows.Size value)
        {
            return value;
        }

        public static System.Windows.Size ToWpfSize(DwmSize value)
        {
            return value;
        }

        public override string ToString()
        {
            // Doubled braces print literal braces, e.g. {Width = 4, Height = 3}.
            return String.Format (CultureInfo.InvariantCulture, "{{Width = {0}, Height = {1}}}", m_iWidth, m_iHeight);
        }
    }
}
