/*
 * Settings holder made of eight settable virtual properties, so a subclass can override each value
 * on its own.
 */
namespace Apps.Core.Infrastructure.Configuration
{
    public class MarketingConfiguration
    {
        public virtual string FenbeTixPushAppId { get; set; }

        public virtual string FenbeTixPushToken { get; set; }

        public virtual string FenbeTixSubscriberKey { get; set; }

        public virtual string GcmSenderId { get; set; }

        public virtual string AppsFlyerKey { get; set; }

        public virtual string GtmContainerId { get; set; }
        /// <summary>
        /// The only non-string setting; it is zero until assigned.
        /// </summary>
        public virtual int GtmResourceId { get; set; }

        public virtual string AppleAppId { get; set; }
    }
}
