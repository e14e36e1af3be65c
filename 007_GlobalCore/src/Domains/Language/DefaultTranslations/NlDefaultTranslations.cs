/*
 * Supplies Dutch default texts by overriding the base class's message properties with fixed
 * strings. The getters build no state and return the same literal on each call, and the
 * constructor only forwards the configuration service to the base class.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public class NlDefaultTranslations : DefaultTranslations
    {
        protected override string _networkIsMandatoryForFirstLaunch
        {
            get
            {
                return "U hebt een mobielenetwerk- of WIFI-verbinding nodig om deze apps te gebruiken. Controleer uw netwerkinstellingen en probeer het opnieuw.";
            }
        }

        protected override string _error { get { return $"Geen beschikbaar netwerk"; } }
        protected override string _retry { get { return $"Probeer opnieuw"; } }
        protected override string _close { get { return $"Close"; } }

        protected override string _fatalError { get { return "A problem caused the application to stop working correctly. The application will close and you will be able to launch it again after that."; } }
        /// <summary>
        /// The %ApplicationTitle% token is returned literally, because nothing in this class
        /// replaces it.
        /// </summary>
        protected override string _fatalErrorTitle { get { return "%ApplicationTitle% has stopped working"; } }

        protected override string _apiError { get { return "Cannot connect right now."; } }

        /// <summary>
        /// Keeps no field; any use of the configuration service belongs to the base class.
        /// </summary>
        public NlDefaultTranslations(IConfigurationService configurationService) : base(configurationService)
        { }
    }

}
