/*
 * Adds the binding parameter, parsed as an invariant-culture double as markup writes it, to the
 * bound double, so a value of 10.0 with parameter "5" gives 15.0; ConvertBack always returns null.
 */
using System;
using System.Windows.Data;

namespace Welberex.ElroLio.Library.Converters
{
    public class AddValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (double)value + double.Parse(parameter.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
