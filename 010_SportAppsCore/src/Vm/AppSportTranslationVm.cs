/*
 * Translation reference in the sport namespace. It holds at most one key, taken from either the
 * sport or the sport mobile key set, plus a function applied to translated text. Callers read the
 * namespace and key, then pass the fetched text through TransformTranslationText. With no key the
 * instance counts as empty and its key is an empty string; a shared Empty instance covers that
 * case.
 */
using System;
using Apps.Core.Infrastructure;
using Sport.Business.Enumerations.Translations;
using Global.Core.Translation;


namespace Sport.Apps.Core.Vm
{
    /// <summary>
    ///  Sport Mobile Translation Model
    /// </summary>
    public class AppSportTranslationVm : IUniverseTranslation
    {
        private readonly SportTranslationKeys? _sportTranslationKeys = null;
        /// <summary>
        /// Built through the private constructor, so it carries neither key and keeps the identity
        /// transform.
        /// </summary>
        private readonly static AppSportTranslationVm EmptyTranslationInstance = new AppSportTranslationVm((Func<string, string>)null);
        private readonly SportMobileTranslationKeys? _sportMobileTranslationKeys;

        /// <summary>
        /// Chains to the private constructor first, so the transform is settled before the key is
        /// stored.
        /// </summary>
        public AppSportTranslationVm(SportTranslationKeys key, Func<string, string> translationTransformFunc = null)
            : this(translationTransformFunc)
        {
            _sportTranslationKeys = key;
        }

        public AppSportTranslationVm(SportMobileTranslationKeys key, Func<string, string> translationTransformFunc = null)
            : this(translationTransformFunc)
        {
            _sportMobileTranslationKeys = key;
        }

        /// <summary>
        /// Defaults to returning the text unchanged; the private constructor replaces it only with
        /// a non-null function, so passing null keeps the identity.
        /// </summary>
        private readonly Func<string, string> _translationTransformFunc = delegate (string s) { return s; };

        private AppSportTranslationVm(Func<string, string> predicate = null)
        {
            if (predicate != null)
            {
                _translationTransformFunc = predicate;
            }
        }

        public static AppSportTranslationVm Empty
        {
            get { return EmptyTranslationInstance; }
        }


        public bool IsEmpty
        {
            get { return !_sportMobileTranslationKeys.HasValue && !_sportTranslationKeys.HasValue; }
        }

        internal SportMobileTranslationKeys? SportMobileTranslationKeys
        {
            get { return _sportMobileTranslationKeys; }
        }

        internal SportTranslationKeys? SportTranslationKeys
        {
            get { return _sportTranslationKeys; }
        }

        public string GetNamespaceKey()
        {
            return Universes.sport.ToString();
        }

        public string GetTranslationKey()
        {
            return IsEmpty ? string.Empty : GetTranslationKeyAsString();
        }

        public string TransformTranslationText(string translationText)
        {
            return _translationTransformFunc(translationText);
        }

        private string GetTranslationKeyAsString()
        {
            // The mobile key wins if both are set, though each public constructor sets only one;
            // GetTranslationKey checks IsEmpty first, so "_none" is not returned through it.
            return (_sportMobileTranslationKeys != null)
                ? _sportMobileTranslationKeys.Value.ToString()
                : ((_sportTranslationKeys != null)
                    ? _sportTranslationKeys.Value.ToString()
                    : "_none");
        }
    }
}
