/*
 * A lite live event line holding ready-made display strings for period scores, period information
 * and shootout scores, plus the event name and streaming flag. Nothing here computes those
 * strings.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm.Flat
{
    public class AppFlatLiveLiteVm : AppFlatLine
    {
        public string EventName { get; set; }
        public bool HasLiveStreaming { get; set; }
        public string PeriodScores { get; set; }

        public string ScorePeriodInformation { get; set; }
        public string ShootoutScores { get; set; }

        public AppFlatLiveLiteVm()
            : base(FlatLineIdSport.LiteLiveEvent)
        {
        }
    }
}
