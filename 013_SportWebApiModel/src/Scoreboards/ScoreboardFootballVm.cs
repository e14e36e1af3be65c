/*
 * Football scoreboard: a detailed scoreboard plus period length, penalty shootout data and
 * per-team card actions, reporting the Football type.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    [KnownType(typeof(ScoreboardFootballVm))]
    public class ScoreboardFootballVm : ScoreboardDetailedVm, IScoreboardWithCardActionsVm
    {
        #region Overrides of ScoreboardVm

        public override ScoreboardType ScoreboardType
        {
            get { return ScoreboardType.Football; }

        }
        #endregion

        public int PeriodFullTime { get; set; }
        public PenaltyShootoutVm PenaltyShootout { get; set; }

        #region Implementation of IScoreboardWithCardActionsVm

        /// <summary>
        /// Cards are kept per team in two arrays, as IScoreboardWithCardActionsVm requires.
        /// </summary>
        public CardActionVm[] CardActionsForTeam1 { get; set; }
        public CardActionVm[] CardActionsForTeam2 { get; set; }
        #endregion
    }
}
