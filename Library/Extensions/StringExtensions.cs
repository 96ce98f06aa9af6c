/*
 * Turns a hex string into bytes, two characters per byte, so "0AFF" gives {10, 255}. An odd length
 * throws ArgumentException, and a pair that is not hex makes Convert.ToByte throw.
 */
using System;

namespace Welberex.ElroLio.Library.Extensions
{
    public static class StringExtensions
    {
        public static byte[] ToBytesFromHex(this string value)
        {
            int count = value.Length;
            if (count % 2 != 0)
                throw new ArgumentException("String hex value must have an even number of characters.");

            byte[] bytes = new byte[count / 2];

            for (int i = 0; i < count; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(value.Substring(i, 2), 16);
            }

            return bytes;
        }
    }
}
