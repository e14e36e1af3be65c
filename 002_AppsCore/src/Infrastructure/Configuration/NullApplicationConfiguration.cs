/*
 * Supplies fixed configuration through ApplicationConfiguration. The constructor fills the base
 * class's API and web app base-address fields for the universe and global variants. The properties
 * return constants: zero for the channel and universe ids, and fixed strings for the name and the
 * insights key.
 */
namespace Apps.Core.Infrastructure.Configuration
{
    public sealed class NullApplicationConfiguration : ApplicationConfiguration
    {
        public NullApplicationConfiguration()
        {
            _webApiBaseUrlUniverse = "https://sportapi.example/api/";
            _webApiBaseUrlGlobal = "https://globalapi.example/api/";

            _webAppBaseUrlUniverse = "https://m.sportsite.example/sport";
            _webAppSsoBaseUrlUniverse = "https://m.sportsite.example/sso";
            _webAppBaseUrlGlobal = "https://m.sportsite.example/global";
        }

        public string XamarinInsightKey
        {
            get { return "YOUR_XAMARIN_INSIGHTS_KEY"; }
        }

        public int ChannelId
        {
            get { return 0; }
        }

        public int UniverseId
        {
            get { return 0; }
        }

        public string ApplicationName
        {
            get { return "no name"; }
        }
    }
}
