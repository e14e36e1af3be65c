/*
 * Picks the built-in fallback translation set for the running app and caches it. Get calls
 * ChooseByAppAndLang once with the app's language code. The configured channel is checked first,
 * and only channels outside the French, Italian and Portuguese groups fall through to Choose,
 * which maps the language code. Any exception during selection is logged and English is used
 * instead. Because the result is stored in a field, this instance does not see later changes to
 * the language code.
 */
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Log;
using Global.Core.Domains.Language.DefaultTranslations;

namespace Global.Core.Domains.Translations
{
    public class DefaultTranslationsProvider : IDefaultTranslationProvider
    {
        private IDefaultTranslations _defaultTranslations;
        private readonly ILogger _logger;
        private readonly IConfigurationService _configurationService;
        private readonly IAppSettings _appSettings;
        
        public DefaultTranslationsProvider(
            ILogger logger,
            IConfigurationService configurationService,
            IAppSettings appSettings)
        {
            _logger = logger;
            _configurationService = configurationService;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Channel wins over language: for example, an EvsavelIt channel gives the Italian set even
        /// when lang is "fr". Each branch creates a new set bound to the configuration service.
        /// </summary>
        private IDefaultTranslations ChooseByAppAndLang(string lang)
        {
            try
            {
                switch (_configurationService.GetApplicationConfiguration().ChannelId.GetApplicationId())
                {
                    case ChannelId.EvsavelFr:
                    case ChannelId.EvsavelFrMobile:
                    case ChannelId.EvsavelFrAndroidApp:
                        return new FrDefaultTranslations(_configurationService);
                    case ChannelId.EvsavelIt:
                    case ChannelId.EvsavelItMobile:
                    case ChannelId.EvsavelItAndroidApp:
                        return new ItDefaultTranslations(_configurationService);
                    case ChannelId.EvsavelPt:
                    case ChannelId.EvsavelPtMobile:
                    case ChannelId.EvsavelPtAndroidApp:
                        return new PtDefaultTranslations(_configurationService);
                    default:
                        return Choose(lang);
                }
            }
            catch(System.Exception ex)
            {
                _logger.LogError(ex, false);
            }

            return new EnDefaultTranslations(_configurationService);
        }

        private IDefaultTranslations Choose(string lang)
        {
            // Null becomes empty so ToLower cannot throw; the empty value then matches no case and
            // reaches the default branch.
            if (string.IsNullOrEmpty(lang))
                lang = string.Empty;

            // Matching is on the exact lowercased code, so "DE" selects German, while a regional
            // code such as "pt-BR" matches nothing and gets English.
            switch (lang.ToLower())
            {
                case "fr":
                    return new FrDefaultTranslations(_configurationService);

                case "cs":
                    return new CsDefaultTranslations(_configurationService);

                case "de":
                    return new DeDefaultTranslations(_configurationService);

                case "el":
                    return new ElDefaultTranslations(_configurationService);

                case "es":
                    return new EsDefaultTranslations(_configurationService);

                case "fi":
                    return new FiDefaultTranslations(_configurationService);

                case "hu":
                    return new HuDefaultTranslations(_configurationService);

                case "it":
                    return new ItDefaultTranslations(_configurationService);

                case "ja":
                    return new JaDefaultTranslations(_configurationService);

                case "nl":
                    return new NlDefaultTranslations(_configurationService);

                case "no":
                    return new NoDefaultTranslations(_configurationService);

                case "pl":
                    return new PlDefaultTranslations(_configurationService);

                case "pt":
                    return new PtDefaultTranslations(_configurationService);

                case "ro":
                    return new RoDefaultTranslations(_configurationService);

                case "sk":
                    return new SkDefaultTranslations(_configurationService);

                case "sv":
                    return new SvDefaultTranslations(_configurationService);

                // The default label shares the English branch, so any unlisted code returns
                // English.
                default:
                case "en":
                    return new EnDefaultTranslations(_configurationService);
            }
        }

        public IDefaultTranslations Get()
        {
            // The first call makes the choice, and every later call returns that same instance.
            return _defaultTranslations ??(_defaultTranslations = ChooseByAppAndLang(_appSettings.LanguageCode));
        }
    }
}
