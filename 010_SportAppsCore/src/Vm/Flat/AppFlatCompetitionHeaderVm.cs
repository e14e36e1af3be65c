/*
 * A live competition header line. Its display text joins the sport and competition names with " -
 * ", and its date renders in the short time pattern.
 */
using System;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm.Flat
{
    public class AppFlatCompetitionHeaderVm : AppFlatLine
    {
        public AppFlatCompetitionHeaderVm()
            : base(FlatLineIdSport.LiveCompetitionHeader)
        {
        }
        public DateTime Date { get; set; }
        public string SportImageUrl { get; set; }
        public string CompetitionName { get; set; }
        public string SportName { get; set; }
        public string CompetitionNameWithSportName { get { return SportName + " - " + CompetitionName; } }
        public string FormatedDate
        {
            // DefaultThreadCurrentCulture is null unless it has been set, and with a null provider
            // ToString falls back to the current culture.
            get { return Date.ToString("t", System.Globalization.CultureInfo.DefaultThreadCurrentCulture); }
        }
    }
}
