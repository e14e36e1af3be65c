/*
 * Adds football extras to the total-score-with-period lite scoreboard: a penalty shootout, card
 * actions per team and a text summary of the shootout score. The explicit operator builds the lite
 * scoreboard from a full football scoreboard by copying its fields one by one.
 */
using Sport.Business.Enumerations.Scoreboards;
using System.Linq;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardFootball : LiteScoreboardTotalScoreWithPeriod
    {
        public PenaltyShootoutVm PenaltyShootout { get; set; }
        public CardActionVm[] CardActionsForTeam1 { get; set; }
        public CardActionVm[] CardActionsForTeam2 { get; set; }

        /// <summary>
        /// Null when there is no shootout; otherwise both kick collections must be non-null. Only
        /// non-null, scored kicks count. For example, team 1 scored, missed, scored and team 2
        /// scored, null gives "2-1".
        /// </summary>
        public string StringifyPenaltyShootout
        {
            get
            {
                if (this.PenaltyShootout != null)
                {
                    var scoreTeam1 = this.PenaltyShootout.PenaltyKicksForTeam1.Count(pk => pk != null && pk.IsScored);
                    var scoreTeam2 = this.PenaltyShootout.PenaltyKicksForTeam2.Count(pk => pk != null && pk.IsScored);
                    return $"{scoreTeam1}-{scoreTeam2}";
                }
                return null;
            }
        }


        /// <summary>
        /// The source must be non-null. The Type it sets is the base layout value,
        /// TotalScoreWithPeriod.
        /// </summary>
        public static explicit operator LiteScoreboardFootball(ScoreboardFootballVm sb)
        {
            return new LiteScoreboardFootball
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.TotalScoreWithPeriod,
                TotalScore = sb.TotalScore,
                BeginDate = sb.BeginDate,
                PeriodType = sb.PeriodType,
                PenaltyShootout = sb.PenaltyShootout,
                CardActionsForTeam1 = sb.CardActionsForTeam1,
                CardActionsForTeam2 = sb.CardActionsForTeam2,
                ElapsedTime = sb.ElapsedTime,
                PeriodFullTime = sb.PeriodFullTime
            };
        }
    }
}
