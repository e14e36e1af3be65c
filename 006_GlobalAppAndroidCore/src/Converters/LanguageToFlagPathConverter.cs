/*
 * Builds a flag resource path from a language string, so "fr" gives "res:global_flag_fr".
 * Non-string, null or blank values give null.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Global.AppAndroid.Core.Converters
{
    public class LanguageToFlagPathConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var language = value as string;

            if (string.IsNullOrWhiteSpace(language)) return null;

            return $"res:global_flag_{language}";
        }
    }
}
