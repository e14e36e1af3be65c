/*
 * Period-score scoreboard that also carries a running total score and reports itself as Detailed.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	public class ScoreboardDetailedVm : ScoreboardPeriodScoresOnlyVm, IScoreboardDetailedVm
	{
		#region Overrides of ScoreboardVm

		public override ScoreboardType ScoreboardType
		{
			get { return ScoreboardType.Detailed; }
		}

		#endregion

		public ScoreVm TotalScore { get; set; }
	}
}
