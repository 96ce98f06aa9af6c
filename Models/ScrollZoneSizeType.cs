/*
 * Orders scroll zone sizes from Narrow at zero to Wide at two, so the enum's default value is
 * Narrow.
 */
namespace Welberex.ElroLio.Models
{
    public enum ScrollZoneSizeType
    {
        Narrow = 0,
        Normal = 1,
        Wide = 2
    }
}
