/*
 * Plain data item pairing display text with a ScrollZoneSizeType value, holding no logic.
 */
using System;

namespace Welberex.ElroLio.Models
{
    public class ScrollZoneSizeItem
    {
        public string Text
        {
            get;
            set;
        }

        public ScrollZoneSizeType Type
        {
            get;
            set;
        }

    }
}
