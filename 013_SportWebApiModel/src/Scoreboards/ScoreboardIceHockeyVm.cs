/*
 * Ice hockey scoreboard: a detailed scoreboard with power-play data, reporting the Hockey type.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	[KnownType(typeof ( ScoreboardIceHockeyVm ))]
	public class ScoreboardIceHockeyVm : ScoreboardDetailedVm
	{
		#region Overrides of ScoreboardVm

		public override ScoreboardType ScoreboardType
		{
			get { return ScoreboardType.Hockey; }
		}

		#endregion

		public HockeyPowerPlayVm PowerPlay { get; set; }
	}
}
