/*
 * Builds a lite scoreboard that holds only the total score, from any IScoreboardTotalScoreVm
 * source. Both explicit casts go through the one factory, so the field mapping is written once.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardTotalScoreOnly : LiteScoreboardVm
    {
        public ScoreVm TotalScore { get; set; }

        /// <summary>
        /// Period data, caption and elapsed time are not copied, so ElapsedTime stays 0.
        /// </summary>
        public static LiteScoreboardTotalScoreOnly FromIScoreboardTotalScoreVm(IScoreboardTotalScoreVm sb)
        {
            return new LiteScoreboardTotalScoreOnly
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.TotalScoreOnly,
                TotalScore = sb.TotalScore,
                BeginDate = sb.BeginDate
            };
        }

        public static explicit operator LiteScoreboardTotalScoreOnly(ScoreboardTotalScoreOnlyVm sb)
        {
            return FromIScoreboardTotalScoreVm(sb);
        }

        /// <summary>
        /// The detailed scoreboard is passed to the factory as an IScoreboardTotalScoreVm, so its
        /// period scores are dropped.
        /// </summary>
        public static explicit operator LiteScoreboardTotalScoreOnly(ScoreboardDetailedVm sb)
        {
            return FromIScoreboardTotalScoreVm(sb);
        }
    }
}
