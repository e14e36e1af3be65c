using System;
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure.Configuration;

namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// The market of the app, from the channel it is configured with.
    /// </summary>
    public class ApplicationService : IApplicationService
    {
        private readonly IConfigurationService _configurationService;

        public ApplicationService(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }

        private ChannelId Channel => _configurationService.GetApplicationConfiguration().ChannelId.GetApplicationId();

        public bool IsFr => IsMarket("EvsavelFr");

        public bool IsPt => IsMarket("EvsavelPt");

        public bool IsIt => IsMarket("EvsavelIt");

        /// <summary>
        /// The channels of a market are named after it (EvsavelFrAndroidApp, EvsaVelItIPadApp...).
        /// </summary>
        private bool IsMarket(string prefix)
        {
            return Channel.ToString().StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
