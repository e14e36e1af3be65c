	/*
	 * Current tennis game score for each side, held as strings rather than numbers, with a
	 * game-point mention and a count.
	 */
	using Sport.Business.Enumerations.Scoreboards;

	namespace Sport.WebApi.Model.Scoreboards
	{
		public class TennisGameScoreVm
		{
			public string Contestant1 { get; set; }
			public string Contestant2 { get; set; }
            public TennisGamePointMention GamePointMention { get; set; }
		    public int GamePoints { get; set; }
		}
	}
