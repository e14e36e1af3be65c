/*
 * Scoreboard carrying just one total score, reporting TotalScoreOnly. Through
 * IScoreboardTotalScoreVm it shares the lite conversion path that detailed scoreboards use.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class ScoreboardTotalScoreOnlyVm : ScoreboardVm, IScoreboardTotalScoreVm
    {
        #region Overrides of ScoreboardVm

        public override Sport.Business.Enumerations.Scoreboards.ScoreboardType ScoreboardType
        {
            get { return Sport.Business.Enumerations.Scoreboards.ScoreboardType.TotalScoreOnly; }
        }

        #endregion

        #region Implementation of IScoreboardTotalScoreVm

        public ScoreVm TotalScore { get; set; }

        #endregion
    }
}
