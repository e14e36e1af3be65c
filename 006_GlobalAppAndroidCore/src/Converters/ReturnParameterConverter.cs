/*
 * Ignores the bound value and returns the converter parameter when it is a string, otherwise null.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class ReturnParameterConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return parameter as string;
        }
    }
}
