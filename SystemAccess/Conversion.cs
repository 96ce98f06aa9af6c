/*
 * Extension helpers that convert between int and bool and treat an int as a bit set. All the bit
 * work goes through ToBitArray, which trims an int to the bits up to its highest set bit.
 */
using System;
using System.Text;
using System.Collections;

namespace Welberex.ElroLio.SystemAccess
{
    public static class Conversion
    {
        public static bool ToBool( this int value )
        {
            if ( value == 0 )
                return false;
            else
                return true;
        }

        public static int ToInt( this bool value )
        {
            if ( value == true )
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// True only when every set bit of flag is also set in value. Value 6 (110) with flag 2
        /// gives true, and flag 8 is wider than 6's three bits so gives false. Flag 0 trims to an
        /// empty array, so the loop never runs and the result is false.
        /// </summary>
        public static bool GetFlagValue( this int value, int flag )
        {
            bool bFlagValue = false;
            BitArray bitValue = value.ToBitArray();
            BitArray bitFlag = flag.ToBitArray();
            if ( bitFlag.Length <= bitValue.Length )
            {
                for ( int i = 0; i < bitFlag.Length; i++ )
                {
                    bFlagValue = true;
                    if ( bitFlag[i] == true && bitValue[i] == false )
                    {
                        bFlagValue = false;
                        break;
                    }
                }
            }

            return bFlagValue;
        }

        public static String GetBitArrayString( this int value )
        {
            BitArray bitValue = value.ToBitArray();
            string sBitArray = String.Format( "{0} = ", value );

            for ( int i = bitValue.Length - 1; i >= 0; i-- )
            {
                sBitArray = sBitArray + bitValue[i].ToInt().ToString();
            }

            return sBitArray;
        }

        /// <summary>
        /// On little-endian machines bit i of the result is bit i of value. Zero gives an empty
        /// array, and any negative value keeps all 32 bits.
        /// </summary>
        public static BitArray ToBitArray( this int value )
        {
            byte [] bytes = BitConverter.GetBytes( value );
            BitArray bits = new BitArray( bytes );

            int topIndex = bits.Length - 1;
            for ( ; topIndex >= 0; topIndex-- )
            {
                if ( bits[topIndex] == true )
                    break;
            }

            BitArray reduceBits = new BitArray( topIndex + 1 );
            for ( ; topIndex >= 0; topIndex-- )
            {
                reduceBits[topIndex] = bits[topIndex];
            }

            return reduceBits;
        }
    }
}
