/*
 * Converts a full volleyball scoreboard into a lite one that holds current and ended set scores,
 * the current period type and the server.
 */
using System.Linq;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardVolleyball : LiteScoreboardVm
    {
        public ScoreVm[] EndedPeriodScores { get; set; }
        public ScoreVm Score { get; set; }
        public PeriodTypes PeriodType { get; set; }
        public int Server { get; set; }
        /// <summary>
        /// The cast sets Type to PeriodScoresOnly and NewType to Volley, so the two tags always
        /// differ on instances it builds.
        /// </summary>
        public LiteScoreboardType NewType { get; set; }

        /// <summary>
        /// Null PeriodScore or EndedPeriodScores becomes null; otherwise each ended period is
        /// reduced to its Score.
        /// </summary>
        public static explicit operator LiteScoreboardVolleyball(ScoreboardVolleyballVm sb)
        {
            return new LiteScoreboardVolleyball
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.PeriodScoresOnly,
                NewType = LiteScoreboardType.Volley,
                Score = sb.PeriodScore != null ? sb.PeriodScore.Score : null,
                EndedPeriodScores = sb.EndedPeriodScores != null ? sb.EndedPeriodScores.Select(ps => ps.Score).ToArray() : null,
                BeginDate = sb.BeginDate,
                PeriodType = sb.PeriodType,
                Server = sb.Server
            };
        }
    }
}
