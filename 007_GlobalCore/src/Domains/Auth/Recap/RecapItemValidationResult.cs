/*
 * Generic result that pairs a task name with a payload of type T; the base version has no message
 * and returns null.
 */
using Global.Core.Domains.Translations;

namespace Global.Core.Domains.Auth.Recap
{
    public class RecapItemValidationResult<T> : IRecapItemValidationResult where T : new()
    {
        public string Task { get; set; }

        public T Result { get; set; }

        public virtual string GetErrorMessage(ITranslationService translationService)
        {
            return null;
        }
    }
}
