/*
 * Names integer window attribute identifiers; members are listed out of numeric order, so each
 * value is set explicitly and Last holds the highest, 9.
 */
namespace Welberex.ElroLio.Library.DWMHelper.Internal
{
    internal enum WindowAttribute
    {
        AllowNonClientPainting = 4,
        CaptionButtonBounds = 5,
        Flip3DPolicy = 8,
        ForceIconicRepresentation = 7,
        Last = 9,
        NonClientRenderingEnabled = 1,
        NonClientRenderingPolicy = 2,
        NonClientRtlLayout = 6,
        TransitionsForceDisabled = 3,
    }

}
