/*
 * Parses a hex string into bytes, two characters per byte.
 */
using System;

namespace Briveria.Library.Extensions
{
    public static class StringExtensions
    {
        public static byte[] ToBytesFromHex(this string value)
        {
            int length = value.Length;
            if ((length % 2) != 0)
            {
                throw new ArgumentException( "String hex value must have an even number of characters.");
            }
            byte[] data = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                // Each pair is parsed in base 16, so "0AFF" gives 0x0A and then 0xFF; a pair that
                // is not hex makes Convert.ToByte throw FormatException.
                data[i / 2] = Convert.ToByte(value.Substring(i, 2), 0x10);
            }
            return data;
        }
    }
}
