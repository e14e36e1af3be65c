/*
 * Maps a boolean to a view background colour for MvvmCross bindings: true gives a light grey (217,
 * 217, 217) and false gives white.
 */
using System;
using System.Globalization;

using Cirrious.CrossCore.Converters;

using Android.Graphics;

namespace Sport.AppAndroid.Core.Converters
{
    public class CashOutViewBackgroundColorConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value ? Color.Rgb(217, 217, 217) : Color.White);
        }
    }
}
