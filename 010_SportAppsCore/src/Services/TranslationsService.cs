using System;
using Global.Core.Domains.Translations;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// Texts of the sport universe by numeric key. A key of SportTranslationKeys (the period
    /// labels among them) or of SportMobileTranslationKeys is looked up under its member name, as
    /// the enum extensions do; any other number, such as an alert's translation id, under the
    /// number itself.
    /// </summary>
    public class TranslationsService : ITranslationsService
    {
        private const string SportKey = "sport";

        private readonly ITranslationService _translationService;

        public TranslationsService(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public string TranslateAsync(int translationKeyId)
        {
            if (Enum.IsDefined(typeof(SportTranslationKeys), translationKeyId))
                return _translationService.Get(SportKey, (SportTranslationKeys)translationKeyId);

            if (Enum.IsDefined(typeof(SportMobileTranslationKeys), translationKeyId))
                return _translationService.Get(SportKey, (SportMobileTranslationKeys)translationKeyId);

            return _translationService.Get(SportKey, translationKeyId.ToString());
        }
    }
}
