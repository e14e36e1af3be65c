using System.Globalization;
using Global.Core.Domains.Language;

namespace Global.Core.Domains
{
    /// <summary>
    /// Keeps the number format of the app's culture with the user's currency symbol, and makes it
    /// the format of the app's threads, so amounts read "12,50 €".
    /// </summary>
    public class CurrencyService : ICurrencyService
    {
        private NumberFormatInfo _numberFormatInfo;

        public string DefaultCurrencySymbol
        {
            get { return "€"; }
        }

        private static CultureInfo AppCulture
        {
            get { return CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.CurrentCulture; }
        }

        /// <summary>
        /// The currency of the language's country, the default symbol when its culture has no
        /// country.
        /// </summary>
        public string GetCurrencySymbol(LanguageModel languageModel)
        {
            var culture = languageModel.CreateCultureInfo();
            return culture.IsNeutralCulture ? DefaultCurrencySymbol : new RegionInfo(culture.Name).CurrencySymbol;
        }

        /// <summary>
        /// Takes again the format of the app's culture, keeping the currency symbol already set.
        /// </summary>
        public void SetNumberFormatInfo()
        {
            var symbol = _numberFormatInfo?.CurrencySymbol;
            _numberFormatInfo = (NumberFormatInfo)AppCulture.NumberFormat.Clone();
            if (symbol != null)
                _numberFormatInfo.CurrencySymbol = symbol;
        }

        public void SetNumberFormatInfoFromCurrencySymbol(string currencySymbol)
        {
            if (_numberFormatInfo == null)
                SetNumberFormatInfo();
            if (_numberFormatInfo.CurrencySymbol == currencySymbol)
                return;

            _numberFormatInfo.CurrencySymbol = currencySymbol;
            ApplyNumberFormatInfo();
        }

        public void ApplyNumberFormatInfo()
        {
            if (_numberFormatInfo == null)
                SetNumberFormatInfo();

            var culture = (CultureInfo)AppCulture.Clone();
            culture.NumberFormat = (NumberFormatInfo)_numberFormatInfo.Clone();
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.CurrentCulture = culture;
        }
    }
}
