using System;
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Live;

namespace Sport.Apps.Core.Helpers
{
    /// <summary>
    /// Groups events for the flat lists, in the order in which the groups first appear.
    /// </summary>
    public static class GroupingHelper
    {
        /// <summary>
        /// Key of the events of one competition on one day.
        /// </summary>
        public class CompetitionDateGroupingProperties
        {
            public CompetitionDateGroupingProperties(int competitionId, DateTime date)
            {
                CompetitionId = competitionId;
                Date = date.Date;
            }

            public int CompetitionId { get; private set; }

            public DateTime Date { get; private set; }

            public override bool Equals(object obj)
            {
                var other = obj as CompetitionDateGroupingProperties;
                return other != null && other.CompetitionId == CompetitionId && other.Date == Date;
            }

            public override int GetHashCode()
            {
                return CompetitionId.GetHashCode() ^ Date.GetHashCode();
            }
        }

        public static IEnumerable<IGrouping<CompetitionDateGroupingProperties, AppEventMarketVm>> GroupByCompetitionDate(this List<AppEventMarketVm> eventMarkets)
        {
            return eventMarkets.GroupBy(e => new CompetitionDateGroupingProperties(e.Competition != null ? e.Competition.Id : 0, e.Date));
        }

        public static IEnumerable<IGrouping<CompetitionDateGroupingProperties, AppLiveLiteVm>> GroupByCompetitionDate(this List<AppLiveLiteVm> lives)
        {
            return lives.GroupBy(l => new CompetitionDateGroupingProperties(l.LiveLiteEvent.CompetitionId, l.LiveLiteEvent.Date));
        }

        /// <summary>
        /// One group per market name, keyed by a name-only GroupMarketKey.
        /// </summary>
        public static IEnumerable<IGrouping<GroupMarketKey, AppEventMarketVm>> GroupByMarketType(this List<AppEventMarketVm> eventMarkets)
        {
            return eventMarkets.GroupBy(e => new GroupMarketKey(e.MarketName), new GroupMarketKeyComparer());
        }
    }
}
