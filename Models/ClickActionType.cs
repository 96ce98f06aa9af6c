/*
 * Gives click actions explicit, non-contiguous codes; no member is zero, so the enum's default
 * value matches no named action.
 */
namespace Welberex.ElroLio.Models
{
    public enum ClickActionType
    {
        DoNothing = 11,
        Click = 1,
        ShortcutMenu = 2,
        Run = 5,
        MiddleButtonClick = 4,
        DoubleClick = 13,
        StickScroll = 27
    }
}
