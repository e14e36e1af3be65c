/*
 * A validation result that builds its error text from a translation service passed in by the
 * caller. It is serialized through RecapItemValidationResultJsonConverter.
 */
using Global.Core.Domains.Translations;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth.Recap
{
    [JsonConverter(typeof(RecapItemValidationResultJsonConverter))]
    public interface IRecapItemValidationResult
    {
        string GetErrorMessage(ITranslationService translationService);
    }
}
