namespace Apps.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Plain settings bag for marketing and push identifiers; every property is settable and starts
    /// as null or zero.
    /// </summary>
    public class MarketingConfiguration
    {
        public string FenbeTixPushAppId { get; set; }

        public string FenbeTixPushToken { get; set; }

        public string FenbeTixSubscriberKey { get; set; }

        public string GcmSenderId { get; set; }

        public string AppsFlyerKey { get; set; }

        public string GtmContainerId { get; set; }
        public int GtmResourceId { get; set; }

        public string AppleAppId { get; set; }
    }
}
