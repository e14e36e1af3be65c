/*
 * A true result gives no message; a false one gives the translated generic error text.
 */
using Global.Core.Domains.Translations;

namespace Global.Core.Domains.Auth.Recap
{
    public class DataValidationRecapItemValidationResult : RecapItemValidationResult<bool>
    {
        public override string GetErrorMessage(ITranslationService translationService)
        {
            return Result ? null : translationService.Get("global", "GenericErrorMessage");
        }
    }
}
