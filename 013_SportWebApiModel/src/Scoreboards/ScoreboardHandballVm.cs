/*
 * Handball scoreboard: a detailed scoreboard with excluded-player data, reporting the Handball
 * type; unlike futsal, it has no period length.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	[KnownType(typeof ( ScoreboardHandballVm ))]
	public class ScoreboardHandballVm : ScoreboardDetailedVm
	{
		#region Overrides of ScoreboardVm

		public override ScoreboardType ScoreboardType
		{
			get { return ScoreboardType.Handball; }
		}

		#endregion

		public ExcludedPlayersVm Exclusions { get; set; }
	}
}
