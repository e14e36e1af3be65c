/*
 * Italian site defaults. The new constants hide the base ones and reach the base constructor in
 * the order site code, language code, culture.
 */
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth.It
{
    public class ItLanguageModel : LanguageModel
    {
        public new const string SiteCodeDefaultValue = "itit";
        public new const string CultureInfoDefaultValue = "it-IT";
        public new const string LanguageCodeDefaultValue = "it";

        public ItLanguageModel() : base(SiteCodeDefaultValue, LanguageCodeDefaultValue, CultureInfoDefaultValue)
        {
        }
    }
}
