/*
 * Supplies Polish default texts by overriding the base class's message properties with fixed
 * strings. The constructor only hands the configuration service to the base class.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public class PlDefaultTranslations : DefaultTranslations
    {
        protected override string _networkIsMandatoryForFirstLaunch
        {
            get
            {
                return "Aby móc skorzystać z tej aplikacji, musisz być połączony z internetem. Sprawdź połączenie.";
            }
        }

        protected override string _error { get { return $"Sieć niedostępna"; } }
        protected override string _retry { get { return $"Spróbuj ponownie"; } }
        protected override string _close { get { return $"Zamknij"; } }

        protected override string _fatalError { get { return "Aplikacja przestała działać poprawnie z powodu błędu. Zostanie ona zamknięta i będzie mógł ją ponownie uruchomić później."; } }
        /// <summary>
        /// Here the %ApplicationTitle% token comes after a leading word, so the returned title does
        /// not start with it.
        /// </summary>
        protected override string _fatalErrorTitle { get { return $"Strona %ApplicationTitle% przestała działać"; } }

        protected override string _apiError { get { return $"Przepraszamy, ale wystąpił błąd techniczny. Prosimy o ponowne załadowanie strony."; } }

        /// <summary>
        /// Keeps no state; any use of the configuration service belongs to the base class.
        /// </summary>
        public PlDefaultTranslations(IConfigurationService configurationService) : base(configurationService)
        { }
    }

}
