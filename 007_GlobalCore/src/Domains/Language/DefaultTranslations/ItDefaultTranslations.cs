/*
 * Supplies Italian default texts by overriding the base class's message properties with fixed
 * strings. DefaultFullTranslations picks between ItTranslationsSport and ItTranslationsGlobal
 * according to the universe it is given.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public partial class ItDefaultTranslations : DefaultTranslations
    {
        /// <summary>
        /// The $ prefix has no braces to fill here, so each of these getters returns its literal
        /// unchanged on every call.
        /// </summary>
        protected override string _networkIsMandatoryForFirstLaunch { get { return $"Devi essere connesso in 3G o in wifi per utilizzare quest’app. Controlla le tue impostazioni di rete e riprova"; } }

        protected override string _error { get { return $"Nessuna connessione disponibile"; } }
        protected override string _retry { get { return $"Riprova"; } }
        protected override string _close { get { return $"Chiudi"; } }

        protected override string _fatalError { get { return $"L'applicazione non può funzionare a causa di un problema. Potrai lanciarla di nuovo dopo che si sarà chiusa."; } }
        /// <summary>
        /// %ApplicationTitle% is marked with percent signs, not braces, so the $ prefix leaves it
        /// in the returned text as is.
        /// </summary>
        protected override string _fatalErrorTitle { get { return $"%ApplicationTitle% ha smesso di funzionare"; } }

        protected override string _apiError { get { return $"Sembra ci siano problemi tecnici. Per favore aggiorna la pagina."; } }

        public override string DefaultFullTranslations(Universes universe)
        {
            // Only Universes.sport has its own Italian set. Every other universe, including enum
            // values added later, gets the general set.
            switch (universe)
            {
                case Universes.sport:
                    return ItTranslationsSport;

                default:
                    return ItTranslationsGlobal;
            }
        }
        /// <summary>
        /// The configuration service goes straight to the base constructor, and this class keeps no
        /// state of its own.
        /// </summary>
        public ItDefaultTranslations(IConfigurationService configurationService) : base(configurationService)
        { }
    }

}
