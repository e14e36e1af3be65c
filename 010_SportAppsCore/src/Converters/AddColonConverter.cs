/*
 * MvvmCross converter that translates the text key given as the binding parameter through the
 * language binder passed as the bound value, then appends a colon.
 */
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Localization;
using System;
using System.Globalization;

namespace Sport.Apps.Core.Converters
{
    public class AddColonConverter : MvxValueConverter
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

            // A space comes before the colon: a translation of Email becomes "Email :".
            return string.Format("{0} :", translateMyField);
        }
    }
}
