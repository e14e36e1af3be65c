/*
 * Header line of kind PreLiveCompetitionHeader for a date-ordered listing. It holds sport and
 * competition details and derives a time string and a combined title from them.
 */
using System;
using System.Globalization;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;

namespace Sport.Apps.Core.Vm.Calendar
{
	public class DateCompetitionHeaderLine : AppFlatLine
	{
        public DateCompetitionHeaderLine() : base(FlatLineIdSport.PreLiveCompetitionHeader)
        {

        }

		#region Properties

		public DateTime Date { get; set; }

	    public string SportImageUrl { get; set; }

		public string SportName { get; set; }

		public string CompetitionName { get; set; }

        public string SportIdInfo { get; set; }

        /// <summary>
        /// Short time pattern of the default thread culture; when that culture is null, formatting
        /// falls back to the current culture.
        /// </summary>
        public virtual String EventTime { get { return Date.ToString("t", CultureInfo.DefaultThreadCurrentCulture); } }

        public String CompetitionNameWithSportName
        {
            // E.g. sport "Football" and competition "Cup" give "Football - Cup".
            get { return SportName + " - " + CompetitionName; }
        }

		#endregion
	}
}
