/*
 * Supplies a namespace key and a translation key, and transforms the translated text.
 */
namespace Global.Core.Translation
{
    public interface IUniverseTranslation
    {
        string GetNamespaceKey();

        string GetTranslationKey();

        string TransformTranslationText(string translationText);
    }
}
