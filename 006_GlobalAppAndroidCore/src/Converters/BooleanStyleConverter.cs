/*
 * True returns the binding parameter as a string, and a null parameter becomes an empty string.
 * False returns null.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class BooleanStyleConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? $"{parameter}" : null;
        }
    }
}
