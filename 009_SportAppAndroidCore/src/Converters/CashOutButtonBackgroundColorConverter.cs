/*
 * Maps a boolean to a button background colour: true gives a fixed light grey (204, 204, 204), and
 * false gives the app's brand colour resource.
 */
using System;
using System.Globalization;

using Android.Graphics;

using Cirrious.CrossCore.Converters;
using Android.Support.V4.Content;
using Android.App;

namespace Sport.AppAndroid.Core.Converters
{
    public class CashOutButtonBackgroundColorConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The brand colour is looked up from resources on each call rather than stored.
            return value ? Color.Rgb(204, 204, 204) : new Color(ContextCompat.GetColor(Application.Context, Resource.Color.brandColor));
        }
    }
}
