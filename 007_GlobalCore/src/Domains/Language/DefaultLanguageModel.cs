/*
 * Holds the fallback site code, language code and culture name, and builds a language model from
 * these three values.
 */
namespace Global.Core.Domains.Language {
    public class DefaultLanguageModel : LanguageModel {
        public const string SiteCodeDefaultValue = "gben";
        public const string CultureInfoDefaultValue = "en-GB";
        public const string LanguageCodeDefaultValue = "en";

        public DefaultLanguageModel() : base(SiteCodeDefaultValue, LanguageCodeDefaultValue, CultureInfoDefaultValue) {
        }
    }
}
