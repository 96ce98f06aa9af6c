/*
 * Plain settings holder for a pointing stick: on flag, pointer speed, tap-to-click flag, tapping
 * speed and a gesture integer.
 */
using System.ServiceProcess;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows;

namespace Welberex.ElroLio.Models
{
    public class PointstickSensitivity
    {
        public bool bPointstickOn { get; set; }
        public double dPointerSpeed { get; set; }
        public bool bTapToClick { get; set; }
        public double dTappingSpeed { get; set; }
        public int iGestures { get; set; }
    }
}
