/*
 * MvvmCross converter that translates the text key given as the binding parameter through the
 * language binder passed as the bound value, then puts an asterisk and a space in front of the
 * result.
 */
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Localization;
using System;
using System.Globalization;

namespace Sport.Apps.Core.Converters
{
    public class AddAsteriskConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IMvxLanguageBinder languageBinder = value as IMvxLanguageBinder;
            // A value that is not a language binder, or a missing parameter, yields null.
            if (languageBinder == null)
                return null;
            if (parameter == null)
                return null;

            string translateMyField = languageBinder.GetText(parameter.ToString());

            // Example: a key that translates to Email gives "* Email".
            return string.Format("* {0}", translateMyField);
        }
    }
}
