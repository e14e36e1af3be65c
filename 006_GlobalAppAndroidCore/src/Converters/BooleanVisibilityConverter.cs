/*
 * False maps to Gone rather than Invisible, so a hidden view also gives up its space in the
 * layout.
 */
using System;
using System.Globalization;
using Android.Views;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class BooleanVisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
