/*
 * Returns Gone for null or an empty string and Visible for anything else. Non-string values such
 * as 0 stay visible.
 */
using System;
using System.Globalization;
using Android.Views;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class HideIfNullOrEmptyConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value == null || value is string && string.IsNullOrEmpty((string)value)) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
