/*
 * Holds a reduced hockey-style scoreboard and converts a full period-scores-only scoreboard into
 * it. The operator unwraps each period entry to its Score, and passes null through where the
 * source is null.
 */
using System.Linq;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Lite hockey-style scoreboard. The conversion keeps only the bare scores, with no period
    /// type or index for each period.
    /// </summary>
    public class LiteScoreboardPeriodScoresOnly : LiteScoreboardVm
    {
        /// <summary>
        /// The conversion below never fills TotalScore, PeriodScores, ExcludedPlayers, PowerPlay or
        /// the card actions, so they stay null unless set elsewhere.
        /// </summary>
        public ScoreVm TotalScore { get; set; }
        public ScoreVm[] PeriodScores { get; set; }
        public ScoreVm[] EndedPeriodScores { get; set; }
        public ScoreVm Score { get; set; }

        public PeriodTypes PeriodType { get; set; }

        public ExcludedPlayersVm ExcludedPlayers { get; set; }
        public HockeyPowerPlayVm PowerPlay { get; set; }
        public CardActionVm[] CardActionsForTeam1 { get; set; }
        public CardActionVm[] CardActionsForTeam2 { get; set; }

        public static explicit operator LiteScoreboardPeriodScoresOnly(ScoreboardPeriodScoresOnlyVm sb)
        {
            // Ended periods keep their source order; for example, entries scoring 1-0 then 2-2
            // become a two-item array with those scores, in that order.
            return new LiteScoreboardPeriodScoresOnly
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.PeriodScoresOnly,
				Score = sb.PeriodScore != null ? sb.PeriodScore.Score : null,
				EndedPeriodScores = sb.EndedPeriodScores != null ? sb.EndedPeriodScores.Select(ps => ps.Score).ToArray() : null,
                BeginDate = sb.BeginDate,
                ElapsedTime = sb.ElapsedTime,
                PeriodType = sb.PeriodType
            };
        }
    }
}
