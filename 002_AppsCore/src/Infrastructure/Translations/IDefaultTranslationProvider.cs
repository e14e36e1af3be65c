/*
 * Returns the set of default translations as a single object.
 */
namespace Apps.Core.Infrastructure.Translations
{
    public interface IDefaultTranslationProvider
    {
        IDefaultTranslations Get();
    }
}
