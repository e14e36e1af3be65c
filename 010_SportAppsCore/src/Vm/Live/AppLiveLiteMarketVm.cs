using Sport.Apps.Core.Builders;
using Sport.WebApi.Model;
using System;
using System.Linq;

namespace Sport.Apps.Core.Vm.Live
{
    /// <summary>
    /// Lite market view of a live event, built from only the first market the API returns.
    /// </summary>
    public class AppLiveLiteMarketVm
    {
        public int Id { get; set; }
        public string MarketName { get; set; }
        public MarketTypeLayout MarketTypeLayout { get; set; }
        public AppSelectionsVms Selections { get; set; }

        /// <summary>
        /// With no markets, or a first market with no selections, the result keeps only the event
        /// Id. Selections stay null, the name stays empty and the layout stays Normal.
        /// </summary>
        public static AppLiveLiteMarketVm MapApiMarketToAppLiveLiteEventVm(LiveResumeVm eventFromApi, ISelectionsBuilder selectionsBuilder)
        {
            var eventApi = eventFromApi.LiveEvent;
            var market = eventApi.Markets != null ? eventApi.Markets.FirstOrDefault() : null;
            AppSelectionsVms apiSelectionsToAppSelectionsVm = null;
            var marketName = String.Empty;
            var marketLayout = MarketTypeLayout.Normal;
            if (market != null && market.Selections != null)
            {
                apiSelectionsToAppSelectionsVm = selectionsBuilder.MapSelectionsVm(market.Selections, true);
                marketName = market.Name;
                marketLayout = market.MarketTypeLayout;
            }
            return new AppLiveLiteMarketVm
            {
                Id = eventApi.Id,
                Selections = apiSelectionsToAppSelectionsVm,
                MarketName = marketName,
                MarketTypeLayout = marketLayout
            };
        }
    }
}
