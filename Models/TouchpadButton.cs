/*
 * Plain settings holder for touchpad buttons: per-button integer assignments and executable paths
 * like the pointing stick version, plus two-finger click, multi-finger tap, button-zone and
 * handedness options. Nothing is validated, and integer fields such as iMultiFingerTapFlags hold
 * whatever bits the caller stores.
 */
using System.ServiceProcess;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows;

namespace Welberex.ElroLio.Models
{
    public class TouchpadButton
    {
        public double dDoubleClickSpeed { get; set; }
        public bool bButtonsEnabled { get; set; }
        public int iLeftButtonAssignment { get; set; }
        public int iMiddleButtonAssignment { get; set; }
        public int iRightButtonAssignment { get; set; }

        public string sLeftButtonExePath { get; set; }
        public string sMiddleButtonExePath { get; set; }
        public string sRightButtonExePath { get; set; }
        public bool bThreeButtonTouchpad { get; set; }
        public bool bTwoFingerClickShortcut { get; set; }
        public int iTwoFingerClickActionAssignment { get; set; }
        public bool bDisabledByTouchpad { get; set; }
        public int iMultiFingerTapFlags { get; set; }
        public bool bDisableNavigationInButtonZoneOn { get; set; }
        public bool bRightHanded { get; set; }
    }
}
