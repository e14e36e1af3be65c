using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Lite hockey-style scoreboard.
    /// </summary>
    public class LiteScoreboardPeriodScoresOnly : LiteScoreboardVm
    {
        public Score TotalScore { get; set; }
        public Score[] PeriodScores { get; set; }

        public PeriodType PeriodType { get; set; }

        public ExcludedPlayersVm ExcludedPlayers { get; set; }
        public HockeyPowerPlayVm PowerPlay { get; set; }
        public CardActionVm[] CardActionsForTeam1 { get; set; }
        public CardActionVm[] CardActionsForTeam2 { get; set; }
        /// <summary>
        /// Copies the array references, not the arrays, so both scoreboards share them.
        /// </summary>
        public static explicit operator LiteScoreboardPeriodScoresOnly(ScoreboardPeriodScoresOnlyVm sb)
        {
            return new LiteScoreboardPeriodScoresOnly
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.PeriodScoresOnly,
                TotalScore = sb.TotalScore,
                PeriodScores = sb.PeriodScores,
                BeginDate = sb.BeginDate,
                ElapsedTime = sb.ElapsedTime,
                PeriodType = sb.PeriodType,
                ExcludedPlayers = sb.ExcludedPlayers,
                PowerPlay = sb.PowerPlay,
                CardActionsForTeam1 = sb.CardActionsForTeam1,
                CardActionsForTeam2 = sb.CardActionsForTeam2
            };
        }
    }
}
