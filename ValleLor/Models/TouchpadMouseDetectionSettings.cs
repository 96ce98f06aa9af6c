/*
 * Holds one public boolean field and no behavior.
 */
namespace ValleLor.Models
{
    public class TouchpadMouseDetectionSettings
    {
        public bool m_bDisableTouchpadPointstickWithUsbMouseOn;
    }
}
