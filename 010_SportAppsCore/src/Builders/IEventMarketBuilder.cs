/*
 * Contract mapping API events, as a sequence or as a single event, to lists of event-market view
 * models; both take an optional expand/collapse delegate and an is1X2Label flag that is off by
 * default.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;
using Sport.Apps.Core.Delegates;

namespace Sport.Apps.Core.Builders
{
    public interface IEventMarketBuilder
    {
        List<AppEventMarketVm> MapApiEventsToEventMarketVms(IEnumerable<EventVm> eventsFromApi, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket = null, bool is1X2Label = false);
        List<AppEventMarketVm> MapApiEventToEventMarketVm(EventVm eventFromApi, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket = null, bool is1X2Label = false);
    }
}
