/*
 * Turns a full Formula 1 scoreboard into a smaller lite form. It keeps identity, status, start
 * date, leaderboard and lap counts, and tags the result with the Formula1 lite type.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardFormula1 : LiteScoreboardVm
    {
        public Formula1LeaderBoardItemVm[] LeaderBoard { get; set; }
        public int LapsToGo { get; set; }
        public int TotalLaps { get; set; }

        /// <summary>
        /// The leaderboard array reference is assigned as is, so the lite object and the source
        /// share one array.
        /// </summary>
        public static explicit operator LiteScoreboardFormula1(ScoreboardFormula1Vm sb)
        {
            return new LiteScoreboardFormula1
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.Formula1,
                LeaderBoard = sb.LeaderBoard,
                BeginDate = sb.BeginDate,
                LapsToGo = sb.LapsToGo,
                TotalLaps = sb.TotalLaps,
            };
        }
    }
}
