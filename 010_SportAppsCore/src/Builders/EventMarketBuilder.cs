/*
 * Turns API events into flat lists of per-market view models, with one entry for each event and
 * market pair. MapApiEventsToEventMarketVms sorts the events by date and joins the lists that
 * MapApiEventToEventMarketVm builds for each event. That method walks the event's markets by
 * position, hands selection mapping to the injected ISelectionsBuilder, and passes every value to
 * GetAppEventMarketVm. The expand/collapse delegate and the 1X2 label flag go unchanged to each
 * entry and to the selection mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class EventMarketBuilder : IEventMarketBuilder
    {
        private readonly ISelectionsBuilder _selectionsBuilder;

        public EventMarketBuilder(ISelectionsBuilder selectionsBuilder)
        {
            _selectionsBuilder = selectionsBuilder;
        }

        /// <summary>
        /// A null input gives an empty list rather than null. Events are taken in ascending Date
        /// order, and each event's entries stay together in market position order, so the result
        /// lists every market of the earliest event before any entry of the next event.
        /// </summary>
        public List<AppEventMarketVm> MapApiEventsToEventMarketVms(IEnumerable<EventVm> eventsFromApi, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket = null, bool is1X2Label = false)
        {
            var appEventMarketVms = new List<AppEventMarketVm>();

            if (eventsFromApi == null)
            {
                return appEventMarketVms;
            }

            foreach (var eventFromApi in eventsFromApi.OrderBy(x => x.Date))
            {
                var marketApprovase = MapApiEventToEventMarketVm(eventFromApi, applyExpandCollapseOnDisplayedMarket, is1X2Label);
                if (marketApprovase == null)
                    continue;

                appEventMarketVms.AddRange(marketApprovase);
            }

            return appEventMarketVms;
        }

        public List<AppEventMarketVm> MapApiEventToEventMarketVm(EventVm eventFromApi, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket = null, bool is1X2Label = false)
        {
            var returnValue = new List<AppEventMarketVm>();
            // Sport and competition are mapped once per event, and the same instances are shared
            // by every market entry of that event.
            var sport = SportBuilder.MapApiSport(eventFromApi.Competition.Sport);
            var competition = CompetitionBuilder.MapApiCompetition(eventFromApi.Competition);
            var marketTypeLayout = default(MarketTypeLayout);
            var marketName = string.Empty;

            if (eventFromApi.Markets != null)
            {
                foreach (var market in eventFromApi.Markets.OrderBy(m => m.Position))
                {
                    // A market that is null or has no selection list produces no entry, so an
                    // event whose markets are all skipped adds nothing to the result.
                    if (market == null || market.Selections == null)
                        continue;

                    marketName = market.Name;
                    var selections = _selectionsBuilder.MapSelectionsVm(market.Selections, is1X2Label);
                    marketTypeLayout = market.MarketTypeLayout;

                    returnValue.Add(GetAppEventMarketVm(eventFromApi, applyExpandCollapseOnDisplayedMarket, marketName, competition, sport, selections, marketTypeLayout, market.Id));
                }
            }
            else
            {
                // An event with no market list still gets one placeholder entry: an empty market
                // name, the default layout, null selections and market id 0.
                returnValue.Add(GetAppEventMarketVm(eventFromApi, applyExpandCollapseOnDisplayedMarket, marketName, competition, sport, null, marketTypeLayout, 0));
            }
            
            return returnValue;
        }

        /// <summary>
        /// Event-level fields (id, name, date, live streaming flag) are copied into every entry, so
        /// entries of one event differ only by market name, layout, selections and market id.
        /// </summary>
        private static AppEventMarketVm GetAppEventMarketVm(EventVm eventFromApi, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, string marketName, AppCompetitionVm competition, AppSportVm sport, AppSelectionsVms selections, MarketTypeLayout marketTypeLayout, int marketId)
        {
            return new AppEventMarketVm
            {
                Id = eventFromApi.Id,
                Name = eventFromApi.Name,
                MarketName = marketName,
                Date = eventFromApi.Date,
                Competition = competition,
                Sport = sport,
                Selections = selections,
                MarketTypeLayout = marketTypeLayout,
                ApplyExpandCollapseOnDisplayedMarket = applyExpandCollapseOnDisplayedMarket,
                MarketId = marketId,
                HasLiveStreaming = eventFromApi.HasLiveStreaming
            };
        }
    }
}
