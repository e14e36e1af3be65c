/*
 * Futsal scoreboard: a detailed scoreboard with a period length and excluded-player data,
 * reporting the Futsal type.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	[KnownType(typeof ( ScoreboardFutsalVm ))]
	public class ScoreboardFutsalVm : ScoreboardDetailedVm
	{
		#region Overrides of ScoreboardVm

		public override ScoreboardType ScoreboardType
		{
			get { return ScoreboardType.Futsal; }
		}

		#endregion

		public int PeriodFullTime { get; set; }
		public ExcludedPlayersVm Exclusions { get; set; }
	}
}
