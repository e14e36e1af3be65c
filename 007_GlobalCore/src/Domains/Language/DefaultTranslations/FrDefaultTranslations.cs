/*
 * Supplies the French text for the default messages declared by the DefaultTranslations base
 * class: network-required notice, error, retry, close, fatal error and its title, and API error.
 * Each override returns a fixed literal. DefaultFullTranslations selects a full translation set by
 * universe. The class is partial, so its other members live in other parts of the same type.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public partial class FrDefaultTranslations : DefaultTranslations
    {
        protected override string _networkIsMandatoryForFirstLaunch
        {
            get
            {
                return "Cette application nécessite une connexion à un réseau mobile ou au WIFI pour démarrer. Vérifier vos paramètres de connexion et essayez à nouveau.";
            }
        }
        protected override string _error
        {
            get
            {
                return "Pas de réseau disponible";
            }
        }
        protected override string _retry
        {
            get
            {
                return "Réessayer";
            }
        }
        protected override string _close
        {
            get
            {
                return "Fermer";
            }
        }
        protected override string _fatalError
        {
            get
            {
                return "L'application a cessé de fonctionner correctement suite à un problème. L'application va se fermer et vous pourrez ensuite la relancer.";
            }
        }
        protected override string _fatalErrorTitle
        {
            get
            {
                // The %ApplicationTitle% token is returned unchanged, because no code in this
                // class substitutes it.
                return "%ApplicationTitle% a cessé de fonctionner";
            }
        }
        protected override string _apiError
        {
            get
            {
                return "Nous rencontrons actuellement un problème technique. Veuillez réessayer plus tard.";
            }
        }
        /// <summary>
        /// The configuration service goes straight to the base constructor, and this class keeps no
        /// state of its own.
        /// </summary>
        public FrDefaultTranslations(IConfigurationService configurationService)
            : base(configurationService)
        {
        }
        /// <summary>
        /// The sport universe returns FrTranslationsSport. Both the global universe and any other
        /// value return FrTranslationsGlobal, so an unlisted universe gets the global set rather
        /// than an error.
        /// </summary>
        public override string DefaultFullTranslations(Apps.Core.Infrastructure.Universes universe)
        {
            switch (universe)
            {
                case Universes.sport:
                    return this.FrTranslationsSport;
                case Universes.@global:
                    return this.FrTranslationsGlobal;
                default:
                    return this.FrTranslationsGlobal;
            }
        }
    }
}
