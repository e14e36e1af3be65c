/*
 * Builds a lite tennis scoreboard from a full tennis one. Each period score record is reduced to
 * its bare ScoreVm, and the server and current game score are carried over.
 */
using System.Linq;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardTennis : LiteScoreboardPeriodScoresOnly, ITennisScoreboardVm
    {
        #region Implementation of ITennisScoreboardVm

        public TennisGameScoreVm GameScore { get; set; }
        public int Server { get; set; }

        /// <summary>
        /// A null current period or ended-period list becomes null instead of throwing. Otherwise
        /// each ended PeriodScoreVm is projected to its Score, so two ended sets give a two-element
        /// array. PeriodType is always set to None, whatever the source period is.
        /// </summary>
        public static explicit operator LiteScoreboardTennis(ScoreboardTennisVm sb)
        {
            return new LiteScoreboardTennis
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.Tennis,
                Score = sb.PeriodScore != null ? sb.PeriodScore.Score : null,
                EndedPeriodScores = sb.EndedPeriodScores != null ? sb.EndedPeriodScores.Select(ps => ps.Score).ToArray() : null,
                Server = sb.Server,
                GameScore = sb.GameScore,
                BeginDate = sb.BeginDate,
                PeriodType = PeriodTypes.None
            };
        }
        #endregion
    }
}
