/*
 * Plain property bag of touchpad button settings: flags, a double-click speed, an integer
 * assignment and an executable path per button, and the hand orientation, with no logic or
 * validation.
 */
namespace ValleLor.Models
{
    public class TouchpadButtonSettings
    {
        public bool bSwitchLRButton { get; set; }
        public double dDoubleClickSpeed { get; set; }
        public bool bButtonsEnabled { get; set; }
        public int iLeftButtonAssignment { get; set; }
        public int iMiddleButtonAssignment { get; set; }
        public int iRightButtonAssignment { get; set; }
        public string sLeftButtonExePath { get; set; } // Store path of an executable file
        public string sMiddleButtonExePath { get; set; }
        public string sRightButtonExePath { get; set; }
        public bool bThreeButtonTouchpad { get; set; }
        public bool bRightHanded { get; set; }
    }
}
