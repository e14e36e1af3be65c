/*
 * Scoreboard with a current period score and a list of ended period scores, reporting
 * PeriodScoresOnly. The detailed, tennis and volleyball scoreboards build on it.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class ScoreboardPeriodScoresOnlyVm : ScoreboardVm, IScoreboardPeriodScoresVm
    {
        #region Overrides of ScoreboardVm

        public override Sport.Business.Enumerations.Scoreboards.ScoreboardType ScoreboardType
        {
            get { return Sport.Business.Enumerations.Scoreboards.ScoreboardType.PeriodScoresOnly; }
        }

        #endregion

        #region Implementation of IScoreboardPeriodScoresVm

        /// <summary>
        /// this is the current period type in progress
        /// </summary>
        public PeriodTypes PeriodType { get; set; }
        public PeriodScoreVm PeriodScore { get; set; }
        /// <summary>
        /// The lite tennis and volleyball casts accept null here and in PeriodScore, and map them
        /// to null.
        /// </summary>
        public PeriodScoreVm[] EndedPeriodScores { get; set; }

        #endregion
    }
}
