/*
 * Turns a decimal bound from a view model into display text, ignoring target type, parameter and
 * culture, and leaves the formatting to FormatAmountWithDevise.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using Global.Core.Helpers;

namespace Global.Core.Infrastructure.Converters
{
    /// <summary>
    /// Used to display currency value with devise
    /// </summary>
    public class CurrencyValueConverter : MvxValueConverter<decimal, string>
    {
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.FormatAmountWithDevise();
        }
    }
}
