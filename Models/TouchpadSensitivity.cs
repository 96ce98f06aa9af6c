/*
 * Plain settings holder for touchpad sensitivity: an enable flag, pressure, pointer speed, touch
 * guard level and switch, drag lock, tap-to-click and tapping speed, plus gesture and
 * palm-detection integers.
 */
using System.ServiceProcess;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows;

namespace Welberex.ElroLio.Models
{
    public class TouchpadSensitivity
    {
        public bool bTouchpadEnable { get; set; }
        public double dTouchPressure { get; set; }
        public double dPointerSpeed { get; set; }
        public double dTouchGuard { get; set; }
        public bool bTouchGuardTurnOn { get; set; }
        public bool bDragLock { get; set; }
        public bool bTapToClick { get; set; }
        public double dTappingSpeed { get; set; }
        public int iGestures { get; set; }
        public int iPalmDetectConfig { get; set; }
        public bool bZigzagGesture { get; set; }
    }
}
