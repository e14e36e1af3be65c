namespace Global.Core.Domains.Language.DefaultTranslations
{
    public partial class FrDefaultTranslations
    {
        private string FrTranslationsGlobal { get { return "{}"; } }

        private string FrTranslationsSport { get { return "{}"; } }
    }
}
