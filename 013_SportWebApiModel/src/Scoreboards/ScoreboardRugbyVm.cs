/*
 * Rugby scoreboard: a detailed scoreboard plus per-team card actions through
 * IScoreboardWithCardActionsVm, reporting the Rugby type. It shares the card shape with football
 * but has no penalty shootout or period length.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	[KnownType(typeof(ScoreboardRugbyVm))]
	public class ScoreboardRugbyVm : ScoreboardDetailedVm, IScoreboardWithCardActionsVm
	{
		#region Overrides of ScoreboardVm

		public override ScoreboardType ScoreboardType
		{
			get { return ScoreboardType.Rugby; }
		}

		#endregion

		#region Implementation of IScoreboardWithCardActionsVm

		public CardActionVm[] CardActionsForTeam1 { get; set; }
		public CardActionVm[] CardActionsForTeam2 { get; set; }

		#endregion
	}
}
