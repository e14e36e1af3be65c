/*
 * Italian built-in texts for both universes are empty JSON objects.
 */
namespace Global.Core.Domains.Language.DefaultTranslations
{
    public partial class ItDefaultTranslations
    {
        private string ItTranslationsGlobal { get { return "{}"; } }

        private string ItTranslationsSport { get { return "{}"; } }
    }
}
