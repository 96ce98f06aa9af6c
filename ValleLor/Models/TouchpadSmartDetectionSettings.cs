/*
 * Holds one public boolean and one integer field, with no behavior.
 */
namespace ValleLor.Models
{
    public class TouchpadSmartDetectionSettings
    {
        public bool m_bSmartDetectionOn;
        public int m_iPalmDetectConfig;
    }
}
