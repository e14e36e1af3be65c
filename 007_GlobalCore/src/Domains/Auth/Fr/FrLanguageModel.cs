/*
 * French site defaults. The new constants hide the base ones and reach the base constructor in the
 * order site code, language code, culture.
 */
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrLanguageModel : LanguageModel
    {
        public new const string SiteCodeDefaultValue = "frfr";
        public new const string CultureInfoDefaultValue = "fr-FR";
        public new const string LanguageCodeDefaultValue = "fr";

        public FrLanguageModel() : base(SiteCodeDefaultValue, LanguageCodeDefaultValue, CultureInfoDefaultValue)
        {
        }
    }
}
