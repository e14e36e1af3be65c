/*
 * Adapts the translation service to MvvmCross text lookup: the namespace key acts as the universe
 * and the name as the translation key, while typeKey is ignored.
 */
using Cirrious.MvvmCross.Localization;

namespace Global.Core.Domains.Translations
{
    public class TranslationTextProvider : IMvxTextProvider
    {
        private readonly ITranslationService _translationService;
        
        public TranslationTextProvider(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            return _translationService.Get(namespaceKey, name);
        }

        public string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs)
        {
            var value = GetText(namespaceKey, typeKey, name);
            // Formats only when there is text and at least one argument; for example, "{0} items"
            // with 3 gives "3 items".
            return (!string.IsNullOrEmpty(value) && formatArgs.Length > 0) ? string.Format(value, formatArgs) : value;
        }
    }
}
