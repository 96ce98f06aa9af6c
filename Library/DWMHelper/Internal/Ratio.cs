/*
 * A fraction, numerator over denominator; rateSource uses it as a rate.
 */
namespace Welberex.ElroLio.Library.DWMHelper.Internal {
    
    
    internal struct Ratio {
        public int uiNumerator;
        public int uiDenominator;
    }
}
