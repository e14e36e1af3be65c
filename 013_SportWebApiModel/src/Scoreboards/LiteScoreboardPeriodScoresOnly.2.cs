using System.Linq;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Compact form of a period-scores scoreboard that keeps only the bare scores, with no period
    /// type or index for each period.
    /// </summary>
    public class LiteScoreboardPeriodScoresOnly : LiteScoreboardVm
    {
        public ScoreVm[] EndedPeriodScores { get; set; }
        public ScoreVm Score { get; set; }
        public PeriodTypes PeriodType { get; set; }

        /// <summary>
        /// Null PeriodScore or EndedPeriodScores become null here, not empty, so readers must check
        /// for null.
        /// </summary>
        public static explicit operator LiteScoreboardPeriodScoresOnly(ScoreboardPeriodScoresOnlyVm sb)
        {
            return new LiteScoreboardPeriodScoresOnly
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.PeriodScoresOnly,
				Score = sb.PeriodScore != null ? sb.PeriodScore.Score : null,
				EndedPeriodScores = sb.EndedPeriodScores != null ? sb.EndedPeriodScores.Select(ps => ps.Score).ToArray() : null,
                BeginDate = sb.BeginDate,
                PeriodType = sb.PeriodType
            };
        }
    }
}
