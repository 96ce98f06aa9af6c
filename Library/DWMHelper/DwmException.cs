/*
 * A failure of a DWM call, wrapping the exception that its HRESULT stands for. NativeMethods.SUCCEEDED
 * also builds one for success codes, which stand for no exception, so the inner one may be null.
 */
using System;

namespace Welberex.ElroLio.Library.DWMHelper
{
    public class DwmException : Exception
    {
        public DwmException(Exception inner)
            : base(inner == null ? null : inner.Message, inner)
        {
        }
    }
}
