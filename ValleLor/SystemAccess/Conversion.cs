/*
 * Extension methods that convert between int and bool and treat an int as a set of bit flags.
 * ToBitArray trims an int to its significant bits, and the flag methods build on it.
 */
using System;
using System.Collections;
using System.Text;

namespace ValleLor.SystemAccess
{
    public static class Conversion
    {
        public static bool ToBool(this int value)
        {
            if(value == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static int ToInt(this bool value)
        {
            if(value)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// True only when every bit set in flag is also set in value, e.g. (6, 2) gives true and
        /// (4, 2) false. A flag of 0 yields an empty array, so the loop never runs and the result
        /// is false.
        /// </summary>
        public static bool GetFlagValue(this int value, int flag)
        {
            bool bFlagMatch = false;

            BitArray bitArrayValue = value.ToBitArray();
            BitArray bitArrayFlag = flag.ToBitArray();

            if(bitArrayFlag.Length <= bitArrayValue.Length)
            {
                for (int i = 0; i < bitArrayFlag.Length; i++)
                {
                    bFlagMatch = true;
                    if (!bitArrayValue[i] && bitArrayFlag[i])
                    {
                        bFlagMatch = false;
                        break;
                    }
                }
            }

            return bFlagMatch;
        }

        /// <summary>
        /// Prints the highest bit first, e.g. 5 gives "5 = 101" and 0 gives only "0 = ".
        /// </summary>
        public static string GetBitArrayString(this int value)
        {
            BitArray bits = value.ToBitArray();
            string strBitArray = string.Format("{0} = ", value);

            for(int i = bits.Length - 1; i >= 0; i--)
            {
                strBitArray += bits[i].ToInt();
            }

            return strBitArray;
        }

        /// <summary>
        /// Copies bits up to the highest set one, e.g. 5 gives bits 1,0,1 from index 0. A value of
        /// 0 gives length 0, and a negative value keeps all 32 bits.
        /// </summary>
        public static BitArray ToBitArray(this int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            BitArray bitArrayValue = new BitArray(bytes);
            int iHighestBitIndex = bitArrayValue.Length - 1;
            for (; iHighestBitIndex >= 0 && !bitArrayValue[iHighestBitIndex]; iHighestBitIndex--) ;
            BitArray bitsNew = new BitArray(iHighestBitIndex + 1);
            for (; iHighestBitIndex >= 0; iHighestBitIndex--)
            {
                bitsNew[iHighestBitIndex] = bitArrayValue[iHighestBitIndex];
            }
            return (bitsNew);
        }
    }
}
