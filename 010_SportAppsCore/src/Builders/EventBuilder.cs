/*
 * Builds the app-side view model for one sporting event from its web API model. Markets are mapped
 * first through the markets builder. Their ApplyFilterOnDisplayedMarkets becomes the default
 * filter callback for the market-type categories, so selecting a category filters the same markets
 * the event shows. Because of this, markets must be built before categories. The two flat builders
 * are only handed on to the AppEventVm constructor.
 */
using System.Globalization;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class EventBuilder : IEventBuilder
    {
        private readonly IMarketsBuilder _marketsBuilder;
        private readonly Flat.IFlatMarketsBuilder _flatMarketsBuilder;
        private readonly Flat.IFlatEventsBuilder _flatEventsBuilder;
        private readonly IMarketTypeCategoryBuilder _marketTypeCategoryBuilder;


        public EventBuilder(IMarketsBuilder marketsBuilder, Flat.IFlatMarketsBuilder flatMarketsBuilder, Flat.IFlatEventsBuilder flatEventsBuilder, IMarketTypeCategoryBuilder marketTypeCategoryBuilder)
        {
            _marketsBuilder = marketsBuilder;
            _flatMarketsBuilder = flatMarketsBuilder;
            _flatEventsBuilder = flatEventsBuilder;
            _marketTypeCategoryBuilder = marketTypeCategoryBuilder;
        }

        public AppEventVm MapEventVm(EventVm apiEventVm, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null, bool isLive = false)
        {
            // A null source returns an empty event view model instead of null, and it still
            // carries the flat builders.
            if (apiEventVm == null) return new AppEventVm(_flatMarketsBuilder,_flatEventsBuilder);

            // The event's HasNonMultiBoostMarkets is passed as displayMultiBoostIfEligible. A
            // market is therefore flagged multi-boost only when its event also has non-multi-boost
            // markets.
            var markets = _marketsBuilder.MapMarketsVm(apiEventVm.Markets, applyExpandCollapseOnDisplayedMarket, applyExpandCollapseOnDisplayedReasonsToBet, isLive, apiEventVm.HasNonMultiBoostMarkets);

            // A caller-supplied filter action takes precedence. Otherwise category selection is
            // wired to the markets just built.
            if (selectedFilterAction == null)
            {
                selectedFilterAction =  markets.ApplyFilterOnDisplayedMarkets;
            }
  
            var appMarketTypeCategoryVms = _marketTypeCategoryBuilder.MapApiMarketTypeCategories(apiEventVm.MarketTypeCategories, selectedFilterAction);

            var apiEvent = new AppEventVm(_flatMarketsBuilder,_flatEventsBuilder)
                                     {
                                         EventName = apiEventVm.Name,
                                         CompetitionId = apiEventVm.Competition.Id,
                                         CompetitionName = apiEventVm.Competition.Sport.Name + " - " + apiEventVm.Competition.Name,
                                         EventDate = apiEventVm.Date.ToString("g", CultureInfo.DefaultThreadCurrentCulture),
                                         OrgMarketTypeCategories = appMarketTypeCategoryVms,
                                         MarketTypeCategories = appMarketTypeCategoryVms,
                                         Markets = markets,
                                         IsMultiBoostEnabled = apiEventVm.Competition.IsEligibleForMbb,
                                         HasNonMultiBoostMarkets = apiEventVm.HasNonMultiBoostMarkets,
                                         HasLiveStreaming = apiEventVm.HasLiveStreaming
                                     };

            return apiEvent;
        }
      
    }
}
