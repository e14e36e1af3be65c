/*
 * Holds one Formula 1 leaderboard row: driver, team, time as text, position, a leader-lap flag and
 * the retirement reason.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class Formula1LeaderBoardItemVm
    {
        public string Driver { get; set; }
        public string Team { get; set; }
        public string Time { get; set; }
        public int Position { get; set; }
        public bool IsInLeaderLap { get; set; }
        public Formula1RetirementReasons RetirementReason { get; set; }
    }
}
