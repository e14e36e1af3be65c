/*
 * Formats an optional date with the standard short date pattern "d" of the user's language
 * culture, so the order of day, month and year follows that culture. The user context is resolved
 * once, when the converter is built. A null date gives an empty string.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Auth;

namespace Global.AppAndroid.Core.Converters
{
    public class DateToShortStringConverter : MvxValueConverter<DateTime?, string>
    {
        private readonly IUserContext _userContext;

        public DateToShortStringConverter()
        {
            _userContext = Mvx.Resolve<IUserContext>();
        }

        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HasValue)
            {
                 return value.Value.ToString("d", CultureInfo.GetCultureInfo(_userContext.Language.LanguageCode));
            }

            return string.Empty;
        }
    }
}
