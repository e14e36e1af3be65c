/*
 * Builds the JSON array for a live match's extra data from raw JSON strings and three data-source
 * codes. ToJson wraps each part in a fixed order.
 */
namespace Sport.WebApi.Model
{
    public class LiveExtraData
    {
        public const string EmptyTable = "[]";
        public string LiveComments;
        public string FunFacts;
        public string Statistics;
        public string TeamComposition;
        public string TeamCompositionHash;
        public string TeamColors;

        public DataSource StatsDataSource;
        public DataSource CommentsDataSource;
        public DataSource LineUpsDataSource;

		public string ToJson()
		{
			// Always seven elements in this order: comments, fun facts, statistics, composition,
			// composition hash, colours object, data-sources object.
			return string.Concat("[", ToTable(LiveComments), ",", ToTable(FunFacts), ",", ToTable(Statistics), ",",
				ToTable(TeamComposition), ",", ToTable(TeamCompositionHash, "0"), ",", ToObject(TeamColors), ",",
				DataSourcesToJsonObject(), "]");
		}

        private string DataSourcesToJsonObject()
        {
            // Doubled braces are literal braces in string.Format. Each enum is written as a quoted
            // number, so Betradar becomes "2".
            return string.Format(
                "{{ \"DataSources\": {{\"Stats\": \"{0}\", \"Comments\": \"{1}\", \"LineUps\": \"{2}\" }} }}",
                (int)StatsDataSource, (int)CommentsDataSource, (int)LineUpsDataSource);
        }

		private object ToObject(string teamColors)
		{
			// Missing colours become an empty object, so the array keeps its slot.
			return string.IsNullOrEmpty(teamColors) ? "{}" : teamColors;
		}

	    /// <summary>
	    /// Adds only the missing brackets: "1,2" gives "[1,2]" and "[1]" stays as it is. A null
	    /// value gives "[]", and a null hash with the default "0" gives "[0]".
	    /// </summary>
	    private static string ToTable(string data, string defaultValue = "")
		{
			if (string.IsNullOrEmpty(data)) data = string.IsNullOrEmpty(defaultValue) ? string.Empty : defaultValue;

			var startArray = string.Empty;
			if (!data.StartsWith("[")) startArray = "[";

			var endArray = string.Empty;
			if (!data.EndsWith("]")) endArray = "]";

			return string.Concat(startArray, data, endArray);
		}

        public enum DataSource : int
        {
            Undefined = 0,
            Enetpulse = 1,
            Betradar = 2,
            LivePlatform = 3
        }
    }
}
