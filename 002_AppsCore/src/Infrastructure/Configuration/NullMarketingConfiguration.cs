namespace Apps.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Returns empty strings and zero for every setting. These members hide the base properties, so
    /// code reading through a MarketingConfiguration reference still sees null.
    /// </summary>
    public sealed class NullMarketingConfiguration : MarketingConfiguration {

        public string FenbeTixPushAppId
        {
            get { return ""; }
        }

        public string FenbeTixPushToken
        {
            get { return ""; }
        }

        public string FenbeTixSubscriberKey
        {
            get { return ""; }
        }

        public string GcmSenderId
        {
            get { return ""; }
        }

        public string AppsFlyerKey
        {
            get { return ""; }
        }

        public string GtmContainerId
        {
            get { return ""; }
        }

        public int GtmResourceId
        {
            get { return 0; }
        }

        public string AppleAppId
        {
            get { return ""; }
        }
    }
}
