/*
 * Supplies Norwegian default texts by overriding the base class's message properties with fixed
 * strings. The configuration service is forwarded to the base constructor without being kept here.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public class NoDefaultTranslations : DefaultTranslations
    {
        protected override string _networkIsMandatoryForFirstLaunch
        {
            get
            {
                return "Denne appen trenger wifi eller mobilnett for å fungere. Vennligst sjekk din tilgang og prøv igjen";
            }
        }

        protected override string _error { get { return $"Nettverk ikke tilgjengelig"; } }
        protected override string _retry { get { return $"Prøv igjen"; } }
        protected override string _close { get { return $"Lukk"; } }

        protected override string _fatalError { get { return "Et problem hindrer appen i å virke. Appen vil nå bli stengt og du kan åpen den igjen direkte etterpå."; } }
        /// <summary>
        /// The %ApplicationTitle% token stays in the returned string, because this class does not
        /// replace it.
        /// </summary>
        protected override string _fatalErrorTitle { get { return "%ApplicationTitle% har stoppet å virke"; } }

        /// <summary>
        /// Some literals here use $ and some do not, which makes no difference because none of
        /// these strings contains braces.
        /// </summary>
        protected override string _apiError { get { return $"Det har dessverre oppstått en teknisk feil. Vennligst forsøk å laste inn siden på nytt."; } }

        public NoDefaultTranslations(IConfigurationService configurationService) : base(configurationService)
        { }
    }

}
