/*
 * Checks that TimingInfo marshals to 292 bytes, the size of the native structure it mirrors.
 */
using System.Runtime.InteropServices;
using Welberex.ElroLio.Library.DWMHelper.Internal;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class DwmTests
    {
        [Fact]
        public void TimingInfoHasTheSizeOfTheNativeStructure()
        {
            Assert.Equal(292, Marshal.SizeOf(typeof(TimingInfo)));
        }
    }
}
