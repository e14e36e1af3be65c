/*
 * Formula 1 race scoreboard built directly on the base scoreboard. It adds lap counts, weather,
 * fastest lap, a safety-car flag, a leaderboard and a suspension reason.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    [KnownType(typeof (ScoreboardFormula1Vm))]
    public class ScoreboardFormula1Vm : ScoreboardVm
    {
        public override ScoreboardType ScoreboardType
        {
            get { return ScoreboardType.Formula1; }
        }

        /// <summary>
        /// Only the lap counts and leaderboard pass into the lite Formula 1 scoreboard.
        /// </summary>
        public int LapsToGo { get; set; }
        public int TotalLaps { get; set; }
        public Formula1Weather Weather { get; set; }
        public string FastestDriver { get; set; }
        public string FastestLapTime { get; set; }
        public bool SecurityCarDeployed { get; set; }
        public Formula1LeaderBoardItemVm[] LeaderBoard { get; set; }
        public string SuspensionReason { get; set; }
	}
}
