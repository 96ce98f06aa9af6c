/*
 * EventArgs carrying one settable payload of type T.
 */
using System;

namespace Welberex.ElroLio.Library.Domain
{
    public class EventArgs<T> : EventArgs
    {
        public T Data { get; set; }
    }
}
