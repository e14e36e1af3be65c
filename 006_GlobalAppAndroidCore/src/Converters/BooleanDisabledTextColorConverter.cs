/*
 * Maps a flag to a text colour. True gives the neutralColor resource and false gives
 * veryLightGrey, and both are read through the application context on every conversion.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Support.V4.Content;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class BooleanDisabledTextColorConverter : MvxValueConverter<bool, Color>
    {       
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.neutralColor)) : new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.veryLightGrey));
        }
    }
}
