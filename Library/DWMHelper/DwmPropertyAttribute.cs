/*
 * Marks a property whose value is kept by the DWM (the thumbnail's opacity, rectangles and so on).
 */
using System;

namespace Welberex.ElroLio.Library.DWMHelper
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DwmPropertyAttribute : Attribute
    {
    }
}
