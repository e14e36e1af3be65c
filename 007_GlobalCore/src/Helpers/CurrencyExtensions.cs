using System;
using System.Globalization;

namespace Global.Core.Helpers
{
    /// <summary>
    /// Amounts with the currency of the app's culture, whose number format the currency service
    /// keeps (symbol of the user's currency).
    /// </summary>
    public static class CurrencyExtensions
    {
        private static CultureInfo Culture
        {
            get { return CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture; }
        }

        public static string FormatAmountWithDevise(this decimal amount)
        {
            return amount.ToString("C", Culture);
        }

        /// <summary>
        /// No amount gives an empty text.
        /// </summary>
        public static string FormatAmountWithDevise(this decimal? amount)
        {
            return amount.HasValue ? amount.Value.FormatAmountWithDevise() : string.Empty;
        }

        /// <summary>
        /// A negative amount always starts with a minus sign, whatever the culture's negative
        /// currency pattern is: -5 gives "-5,00 €".
        /// </summary>
        public static string FormatAmountWithNegativeAndDevise(this decimal amount)
        {
            return (amount < 0 ? "-" : string.Empty) + Math.Abs(amount).FormatAmountWithDevise();
        }
    }
}
