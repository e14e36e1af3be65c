/*
 * Presets the language model to Portuguese through the base constructor.
 */
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtLanguageModel : LanguageModel
    {
        public const string SiteCodeDefaultValue = "ptpt";
        public const string CultureInfoDefaultValue = "pt-PT";
        public const string LanguageCodeDefaultValue = "pt";

        /// <summary>
        /// The base takes the site code, then the language code, then the culture, which is not the
        /// order of the constants above.
        /// </summary>
        public PtLanguageModel()
            : base(SiteCodeDefaultValue, LanguageCodeDefaultValue, CultureInfoDefaultValue)
        {
        }
    }
}
