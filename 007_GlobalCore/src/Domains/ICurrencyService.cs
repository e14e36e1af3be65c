/*
 * Contract for resolving a currency symbol from a language and for setting and applying number
 * format information.
 */
using Global.Core.Domains.Language;

namespace Global.Core.Domains
{
    public interface ICurrencyService
    {
        string GetCurrencySymbol(LanguageModel languageModel);
        void SetNumberFormatInfoFromCurrencySymbol(string currencySymbol);
        void SetNumberFormatInfo();
        void ApplyNumberFormatInfo();
        string DefaultCurrencySymbol { get; }
    }
}
