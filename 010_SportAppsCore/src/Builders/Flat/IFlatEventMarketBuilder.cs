/*
 * Contract that turns event-market view models into flat lines bucketed by GroupMarketKey, with a
 * separate conversion for outrights, and maps one grouping of event markets to calendar lines.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatEventMarketBuilder
    {
        Dictionary<GroupMarketKey, List<AppFlatLine>> ConvertToFlat(List<AppEventMarketVm> appEventMarketVms);

        Dictionary<GroupMarketKey, List<AppFlatLine>> ConvertToFlatForOutrights(List<AppEventMarketVm> appEventMarketVms);

        IEnumerable<AppFlatLine> MapEventMarketVmsToCalendarLines(IGrouping<object, AppEventMarketVm> eventMarketsVm);
    }
}
