/*
 * Holds the state shown for a live event: its event view model, refresh delay, selection states,
 * ids, scoreboard coverage levels, the last comment and fun-fact ids, comments, statistics and
 * team data. The constructor builds the AppEventVm from the given flat builders and starts with an
 * empty comment collection. Statistics and TeamCompositions stay null until assigned.
 */
using Sport.Apps.Core.Builders.Flat;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Vm
{
    public class AppLiveVm
    {
        public AppEventVm AppEventVm { get; set; }

        public int RefreshDelay { get; set; }

        public string SelectionsStates { get; set; }

        public int LiveId { get; set; }

        public int MatchId { get; set; }

        public int SportId { get; set; }

        public string BetradarId { get; set; }
        
        public int BetradarScoreboardCoverageLevel { get; set; }

        public int BetradarCoverageMinimumLevel { get; set; }

        public int LastIdComments { get; set; }

        public int LastIdFunfact { get; set; }

        public ObservableCollection<AppFlatCommentVm> LiveComents { get; set; }

        public ObservableCollection<AppStatisticVm> Statistics { get; set; }

        public AppTeamCompositionVm TeamCompositions { get; set; }

        public int TeamHash { get; set; }

        public string Contestant1 { get; set; }

        public string Contestant2 { get; set; }

        public AppLiveVm(IFlatMarketsBuilder flatMarketsBuilder, IFlatEventsLiveBuilder flatEventsBuilder)
        {
            AppEventVm = new AppEventVm(flatMarketsBuilder, flatEventsBuilder);
            LiveComents = new ObservableCollection<AppFlatCommentVm>();
        }

    }
}
