using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using Global.Core.Helpers;

namespace Global.Core.Infrastructure.Converters
{
    /// <summary>
    /// Used to display currency value with devise and negative values
    /// </summary>
    public class CurrencyWithNegativeValueConverter : MvxValueConverter<decimal, string>
    {
        /// <summary>
        /// The culture and parameter are ignored. Negative amounts are handled by
        /// FormatAmountWithNegativeAndDevise.
        /// </summary>
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.FormatAmountWithNegativeAndDevise();
        }
    }
}
