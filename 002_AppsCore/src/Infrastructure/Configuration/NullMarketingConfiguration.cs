/*
 * A MarketingConfiguration whose every getter is overridden to return a constant.
 */
namespace Apps.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Returns empty strings and zero for every setting, also to code reading through a
    /// MarketingConfiguration reference.
    /// </summary>
    public sealed class NullMarketingConfiguration : MarketingConfiguration {

        /// <summary>
        /// Only the getter is overridden: an assignment still reaches the base auto-property, but
        /// these getters never read the stored value, so whatever is set is never returned.
        /// </summary>
        public override string FenbeTixPushAppId
        {
            get { return ""; }
        }

        public override string FenbeTixPushToken
        {
            get { return ""; }
        }

        public override string FenbeTixSubscriberKey
        {
            get { return ""; }
        }

        public override string GcmSenderId
        {
            get { return ""; }
        }

        public override string AppsFlyerKey
        {
            get { return ""; }
        }

        public override string GtmContainerId
        {
            get { return ""; }
        }

        public override int GtmResourceId
        {
            get { return 0; }
        }

        public override string AppleAppId
        {
            get { return ""; }
        }
    }
}
