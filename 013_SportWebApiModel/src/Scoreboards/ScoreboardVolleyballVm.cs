/*
 * Volleyball scoreboard built on period scores. It adds server, timeout flag, set-point mention
 * and set-point count, and reports Volley.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
	[KnownType(typeof(ScoreboardVolleyballVm))]
	public class ScoreboardVolleyballVm : ScoreboardPeriodScoresOnlyVm
	{
		#region Overrides of ScoreboardVm

		public override Sport.Business.Enumerations.Scoreboards.ScoreboardType ScoreboardType
		{
			get { return Sport.Business.Enumerations.Scoreboards.ScoreboardType.Volley; }
		}

		#endregion

		/// <summary>
		/// Server is the only added field that the lite volleyball cast keeps.
		/// </summary>
		public int Server { get; set; }

        public bool IsTimeOut { get; set; }

        public VolleyballSetPointMention SetPointMention { get; set; }
        public int NbSetPoints { get; set; }
    }
}
