/*
 * Scoreboard with no score fields, reporting NoScore; it casts to the base lite scoreboard and
 * keeps its caption.
 */
namespace Sport.WebApi.Model.Scoreboards
{
	public class ScoreboardNoScoreVm : ScoreboardVm
	{
		#region Overrides of ScoreboardVm

		public override Sport.Business.Enumerations.Scoreboards.ScoreboardType ScoreboardType
		{
			get { return Sport.Business.Enumerations.Scoreboards.ScoreboardType.NoScore; }
		}

		#endregion
	}
}
