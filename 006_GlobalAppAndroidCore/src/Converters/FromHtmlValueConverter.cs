/*
 * Turns an HTML string into styled text through Html.FromHtml. Null or empty input gives null.
 */
using System;
using System.Globalization;
using Android.Text;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class FromHtmlValueConverter : MvxValueConverter<string>
    {
        protected override object Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return Html.FromHtml(value);
        }
    }
}
