/*
 * Holds the settable values that configure the app: its channel and universe numbers, its names,
 * and base addresses, each a plain get/set property.
 */
namespace Apps.Core.Infrastructure.Configuration
{
    /// <summary>
    /// The application's identity on the servers and the base addresses of its APIs and web pages.
    /// </summary>
    public class ApplicationConfiguration
    {
        /// <summary>
        /// Protected backing fields of the five address properties, so a subclass can set them
        /// directly; the properties add no checks.
        /// </summary>
        protected string _webApiBaseUrlUniverse;
        protected string _webApiBaseUrlGlobal;
        protected string _webAppBaseUrlUniverse;
        protected string _webAppSsoBaseUrlUniverse;
        protected string _webAppBaseUrlGlobal;

        public string WebApiBaseUrlUniverse
        {
            get { return _webApiBaseUrlUniverse; }
            set { _webApiBaseUrlUniverse = value; }
        }

        public string WebApiBaseUrlGlobal
        {
            get { return _webApiBaseUrlGlobal; }
            set { _webApiBaseUrlGlobal = value; }
        }

        public string WebAppBaseUrlUniverse
        {
            get { return _webAppBaseUrlUniverse; }
            set { _webAppBaseUrlUniverse = value; }
        }

        public string WebAppSsoBaseUrlUniverse
        {
            get { return _webAppSsoBaseUrlUniverse; }
            set { _webAppSsoBaseUrlUniverse = value; }
        }

        public string WebAppBaseUrlGlobal
        {
            get { return _webAppBaseUrlGlobal; }
            set { _webAppBaseUrlGlobal = value; }
        }

        /// <summary>
        /// Read by ApplicationService, which casts it to ChannelId and matches the enum name's
        /// prefix to find the market, so a number with no named ChannelId member matches no market.
        /// </summary>
        public int ChannelId { get; set; }

        public int UniverseId { get; set; }

        public string ApplicationName { get; set; }

        public string ApplicationTitle { get; set; }

        public string XamarinInsightKey { get; set; }
    }
}
