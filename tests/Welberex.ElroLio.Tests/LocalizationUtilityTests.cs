/*
 * Tests LocalizationUtility.GetUICulture, which turns a numeric locale id into the culture whose
 * UI dictionary is loaded, falling back to en-US.
 */
using Welberex.ElroLio.Models;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class LocalizationUtilityTests
    {
        [Fact]
        public void GetUICulture_MapsARegionalVariantToItsRepresentativeCulture()
        {
            // German (Austria) and French (Belgium) use the German and French dictionaries.
            Assert.Equal("de-DE", LocalizationUtility.GetUICulture(3079).Name);
            Assert.Equal("fr-FR", LocalizationUtility.GetUICulture(2060).Name);
            // A third regional id maps to ar-AE.
            Assert.Equal("ar-AE", LocalizationUtility.GetUICulture(1025).Name);
        }

        [Fact]
        public void GetUICulture_FallsBackToEnglishForAnUnknownId()
        {
            Assert.Equal("en-US", LocalizationUtility.GetUICulture(12345).Name);
            // Neither id has a mapping, so both come back as en-US.
            Assert.Equal("en-US", LocalizationUtility.GetUICulture(1034).Name);
        }
    }
}
