/*
 * The signature of handlers for the DWM events carried by DwmEventArgs.
 */
namespace Welberex.ElroLio.Library.DWMHelper {
    using System;

    public delegate void DwmEventHandler(object sender, DwmEventArgs e);
}
