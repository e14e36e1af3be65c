using System;
using System.Globalization;
using Android.App;
using Apps.Core.Infrastructure.Configuration;

namespace AppAndroid.Core.Configuration
{
    /// <summary>
    /// The app's configuration, read from its string resources (WebApiBaseUrlGlobal, ChannelId,
    /// AppsFlyerKey...): the bases of the APIs and web pages, the app's identity on the servers and
    /// the marketing keys. Each base ends with '/', as relative addresses are resolved against it.
    /// </summary>
    public class AndroidConfigurationService : IConfigurationService, IMarketingConfigurationService
    {
        private const int DefaultApiTimeoutInSeconds = 30;
        private const int DefaultGridsTimeoutInSeconds = 60;

        private ApplicationConfiguration _applicationConfiguration;
        private MarketingConfiguration _marketingConfiguration;

        public ApplicationConfiguration GetApplicationConfiguration()
        {
            return _applicationConfiguration ?? (_applicationConfiguration = new ApplicationConfiguration
            {
                WebApiBaseUrlGlobal = GetString("WebApiBaseUrlGlobal"),
                WebApiBaseUrlUniverse = GetString("WebApiBaseUrlUniverse"),
                WebAppBaseUrlGlobal = GetString("WebAppBaseUrlGlobal"),
                WebAppBaseUrlUniverse = GetString("WebAppBaseUrlUniverse"),
                WebAppSsoBaseUrlUniverse = GetString("WebAppSsoBaseUrlUniverse"),
                ChannelId = GetInt("ChannelId", 0),
                UniverseId = GetInt("UniverseId", 0),
                ApplicationName = GetString("ApplicationName"),
                ApplicationTitle = GetString("app_name"),
                XamarinInsightKey = GetString("XamarinInsightKey")
            });
        }

        public MarketingConfiguration GetMarketingConfiguration()
        {
            return _marketingConfiguration ?? (_marketingConfiguration = new MarketingConfiguration
            {
                FenbeTixPushAppId = GetString("FenbeTixPushAppId"),
                FenbeTixPushToken = GetString("FenbeTixPushToken"),
                FenbeTixSubscriberKey = GetString("FenbeTixSubscriberKey"),
                GcmSenderId = GetString("GcmSenderId"),
                AppsFlyerKey = GetString("AppsFlyerKey")
            });
        }

        public Uri WebApiBaseUrlGlobal => new Uri(GetApplicationConfiguration().WebApiBaseUrlGlobal);

        public Uri WebApiBaseUrlUniverse => new Uri(GetApplicationConfiguration().WebApiBaseUrlUniverse);

        public Uri WebAppBaseUrlUniverse => new Uri(GetApplicationConfiguration().WebAppBaseUrlUniverse);

        public Uri WebAppBaseUrlGlobal => new Uri(GetApplicationConfiguration().WebAppBaseUrlGlobal);

        public Uri WebAppSsoBaseUrlGlobal => new Uri(GetApplicationConfiguration().WebAppSsoBaseUrlUniverse);

        public string XamarinInsightKey => GetApplicationConfiguration().XamarinInsightKey;

        public int ApiTimeoutInSeconds => GetInt("ApiTimeoutInSeconds", DefaultApiTimeoutInSeconds);

        public int GridsTimeoutInSeconds => DefaultGridsTimeoutInSeconds;

#if DEBUG
        public bool IsProduction => false;
#else
        public bool IsProduction => true;
#endif

        /// <summary>
        /// The app's string resource of that name; null when the app has none.
        /// </summary>
        private static string GetString(string name)
        {
            var context = Application.Context;
            var id = context.Resources.GetIdentifier(name, "string", context.PackageName);
            return id == 0 ? null : context.Resources.GetString(id);
        }

        private static int GetInt(string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
