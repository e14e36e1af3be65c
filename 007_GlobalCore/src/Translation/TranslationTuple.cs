/*
 * Immutable pair of namespace and key that the translation converter looks up. It passes the text
 * it is given back unchanged.
 */
namespace Global.Core.Translation
{
    /// <summary>
    /// A text given by its translation namespace (universe) and key, translated when shown.
    /// </summary>
    public class TranslationTuple : IUniverseTranslation
    {
        public TranslationTuple(string namespaceKey, string translationKey)
        {
            NamespaceKey = namespaceKey;
            TranslationKey = translationKey;
        }

        public string NamespaceKey { get; private set; }

        public string TranslationKey { get; private set; }

        public string GetNamespaceKey()
        {
            return NamespaceKey;
        }

        public string GetTranslationKey()
        {
            return TranslationKey;
        }

        /// <summary>
        /// The text found by the service is shown exactly as found, with no placeholders filled.
        /// </summary>
        public string TransformTranslationText(string translationText)
        {
            return translationText;
        }
    }
}
