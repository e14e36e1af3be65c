/*
 * Supplies the Hungarian text for the same default messages that the French class overrides. Each
 * property returns a fixed literal. Unlike the French class, it does not override
 * DefaultFullTranslations, so calls to that method resolve to the base class implementation.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
    public class HuDefaultTranslations : DefaultTranslations
    {
        protected override string _networkIsMandatoryForFirstLaunch
        {
            get
            {
                return "Az alkalmazás használatához WIFI vagy egyéb mobil internetes kapcsolódás szükséges. Kérjük ellenőrizze hálózati beállításait és próbálja újra.";
            }
        }
        protected override string _error
        {
            get
            {
                return "Hiba";
            }
        }
        protected override string _retry
        {
            get
            {
                return "Próbálja újra";
            }
        }
        protected override string _close
        {
            get
            {
                return "Bezárás";
            }
        }
        protected override string _fatalError
        {
            get
            {
                return "Az alkalmazás egy hiba miatt nem tud megfelelően működni. Az alkalmazás leáll, kérjük indítsa újra.";
            }
        }
        protected override string _fatalErrorTitle
        {
            get
            {
                // The %ApplicationTitle% token sits after the article and is returned unchanged,
                // because this class does no substitution.
                return "A %ApplicationTitle% leállt";
            }
        }
        protected override string _apiError
        {
            get
            {
                return "Sajnáljuk, technikai probléma lépett fel. Kérjük, hogy töltse újra az oldalt.";
            }
        }
        /// <summary>
        /// Only forwards the configuration service to the base constructor, and this class keeps no
        /// state of its own.
        /// </summary>
        public HuDefaultTranslations(IConfigurationService configurationService)
            : base(configurationService)
        {
        }
    }
}
