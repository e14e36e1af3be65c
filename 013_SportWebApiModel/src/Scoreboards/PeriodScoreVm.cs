	/*
	 * Pairs a score with the period type and index it belongs to.
	 */
	using Sport.Business.Enumerations.Scoreboards;

	namespace Sport.WebApi.Model.Scoreboards
	{
		public class PeriodScoreVm
		{
			public PeriodTypes PeriodType { get; set; }
			public int PeriodIndex { get; set; }
			public ScoreVm Score { get; set; }
		}
	}
