/*
 * Pairs a live event with its reduced lite scoreboard.
 */
using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model
{
    public class LiveResumeVm
    {
        public EventVm LiveEvent { get; set; }
        public LiteScoreboardVm Scoreboard { get; set; }
    }
}
