/*
 * Exposes a single getter that returns the marketing configuration object.
 */
namespace Apps.Core.Infrastructure.Configuration
{
    public interface IMarketingConfigurationService
    {
        MarketingConfiguration GetMarketingConfiguration();
    }
}
