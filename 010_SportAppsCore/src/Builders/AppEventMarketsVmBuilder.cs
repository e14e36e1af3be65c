/*
 * Wraps API events into an AppEventMarketsVm: one AppEventMarketVm per event, in input order, each
 * filled from its event by MapApiEventToEventMarketVm.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public static class AppEventMarketsVmBuilder
    {
        public static AppEventMarketsVm Build(IEnumerable<EventVm> eventsFromApi)
        {
            var appEventMarkets = new List<AppEventMarketVm>();
            foreach (var eventFromApi in eventsFromApi)
            {
                var appMarket = new AppEventMarketVm();
                appMarket.MapApiEventToEventMarketVm(eventFromApi);
                appEventMarkets.Add(appMarket);
            }

            var appEventMarketsVm = new AppEventMarketsVm(false) { AppEventMarkets = appEventMarkets };
            return appEventMarketsVm;
        }
    }
}
