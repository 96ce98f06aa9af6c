/*
 * Checks the int and bool extensions from SystemAccess on small worked values.
 */
using System.Collections;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void GetFlagValue_IsTrueOnlyWhenEveryBitOfTheFlagIsSet()
        {
            // 6 is 110 in binary and holds 2; 0x1F holds both bits of 0x11, while 4 and 0x10 each
            // miss one.
            Assert.True(6.GetFlagValue(2));
            Assert.True(0x1F.GetFlagValue(0x11));
            Assert.False(4.GetFlagValue(2));
            Assert.False(0x10.GetFlagValue(0x11));
            // a flag above the value's highest bit
            Assert.False(1.GetFlagValue(0x100));
            // A zero flag gives false although no bit is missing.
            Assert.False(5.GetFlagValue(0));
        }

        [Fact]
        public void ToBitArray_KeepsBitsUpToTheHighestSetOne()
        {
            BitArray bits = 5.ToBitArray();
            // 5 is 101: three bits, lowest first; 0 has none and -1 fills all 32.
            Assert.Equal(3, bits.Length);
            Assert.True(bits[0]);
            Assert.False(bits[1]);
            Assert.True(bits[2]);
            Assert.Empty(0.ToBitArray());
            Assert.Equal(32, (-1).ToBitArray().Length);
            Assert.Equal("5 = 101", 5.GetBitArrayString());
        }

        [Fact]
        public void ToBoolAndToInt_MapZeroToFalse()
        {
            Assert.False(0.ToBool());
            Assert.True((-3).ToBool());
            Assert.Equal(1, true.ToInt());
            Assert.Equal(0, false.ToInt());
        }
    }
}
