/*
 * Formats a decimal odds value for display, using the odds format and separator held in the
 * current user context.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Sport.Apps.Core.Infrastructure;
using Sport.Business.Enumerations;
using Sport.Business.Enumerations.Extensions;

namespace Sport.Apps.Core.Converters
{
    public class OddsValueConverter : MvxValueConverter<decimal, string>
    {
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            // The user context is resolved on every conversion, so a changed format or separator
            // shows on the next binding update.
            var sportUserContext = Mvx.Resolve<ISportUserContext>();
            OddsFormat myOddsFormat = sportUserContext.OddsFormat;
            OddsSeparator oddsSeparator = sportUserContext.OddsSeparator;

            return value.FormatOdds(myOddsFormat, oddsSeparator, true);
        }
    }
}
