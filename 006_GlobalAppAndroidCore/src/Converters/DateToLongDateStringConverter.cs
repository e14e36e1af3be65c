/*
 * Formats an optional date as a long text with the weekday and month spelled out, using the
 * culture of the user's language code. The user context is resolved once, when the converter is
 * built. A null date gives an empty string.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Auth;

namespace Global.AppAndroid.Core.Converters
{
    public class DateToLongDateStringConverter : MvxValueConverter<DateTime?, string>
    {
        private readonly IUserContext _userContext;

        public DateToLongDateStringConverter()
        {
            _userContext = Mvx.Resolve<IUserContext>();
        }

        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HasValue)
            {
                // dddd and MMMM produce full names in the chosen culture, and dd pads the day to
                // two digits.
                var format = "dddd, MMMM dd, yyyy";
                return value.Value.ToString(format, CultureInfo.GetCultureInfo(_userContext.Language.LanguageCode)); 
            }

            return string.Empty;
        }
    }
}
