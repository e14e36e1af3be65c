/*
 * Overrides nothing, so Japanese uses all the texts of EnDefaultTranslations, and the constructor
 * only forwards the configuration service.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public class JaDefaultTranslations : EnDefaultTranslations
    {
        public JaDefaultTranslations(IConfigurationService configurationService) : base(configurationService)
        { }
    }

}
