/*
 * Adds the current period type and elapsed time to the total-score lite scoreboard, built from a
 * detailed scoreboard and tagged TotalScoreWithPeriod.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardTotalScoreWithPeriod : LiteScoreboardTotalScoreOnly
    {
        public PeriodTypes PeriodType { get; set; }
        /// <summary>
        /// This declaration hides the ElapsedTime on LiteScoreboardVm, so the value set by the cast
        /// below is read only through this type.
        /// </summary>
        public int ElapsedTime { get; set; }
        public int PeriodFullTime { get; set; }

        /// <summary>
        /// PeriodFullTime is not assigned here and keeps its default of 0.
        /// </summary>
        public static explicit operator LiteScoreboardTotalScoreWithPeriod(ScoreboardDetailedVm sb)
        {
            return new LiteScoreboardTotalScoreWithPeriod
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.TotalScoreWithPeriod,
                TotalScore = sb.TotalScore,
                BeginDate = sb.BeginDate,
                PeriodType = sb.PeriodType,
                ElapsedTime = sb.ElapsedTime
            };
        }
    }
}
