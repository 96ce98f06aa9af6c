/*
 * Plain settings holder for pointing stick buttons: a double-click speed, an on flag, an integer
 * assignment and an executable path per button, and a three-button flag, with no logic or checks.
 */
using System.ServiceProcess;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows;

namespace Welberex.ElroLio.Models 
{
    public class PointstickButton
    {
        public double dDoubleClickSpeed { get; set; }
        public bool bButtonsOn { get; set; }
        public int iLeftButtonAssignment { get; set; }
        public int iMiddleButtonAssignment { get; set; }
        public int iRightButtonAssignment { get; set; }

        public string sLeftButtonExePath { get; set; }
        public string sMiddleButtonExePath { get; set; }
        public string sRightButtonExePath { get; set; }
        public bool bThreeButtonPointstick { get; set; }
 

    }
}
