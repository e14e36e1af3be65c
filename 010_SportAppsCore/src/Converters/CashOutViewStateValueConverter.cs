/*
 * Binding converter that returns true only when the bound CashOutViewState equals the state named
 * in the converter parameter.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Converters
{
    public class CashOutViewStateValueConverter : MvxValueConverter<CashOutViewState, bool>
    {
        protected override bool Convert(CashOutViewState value, Type targetType, object parameter, CultureInfo culture)
        {
            CashOutViewState convertValue;
            // A parameter that does not parse gives false. Enum.TryParse matches names
            // case-sensitively and also accepts a numeric string.
            if (!Enum.TryParse(parameter.ToString(), out convertValue))
            {
                return false;
            }
            return value == convertValue;
        }
    }
}
