/*
 * Display data for one statistic compared between two teams: a label, percent and non-percent
 * flags, each team's number, percent text and PercentSizeDp, and one RGB color string per team.
 */
namespace Sport.Apps.Core.Vm
{
    public class AppStatisticVm
    {
        public object Libelle { get; set; }

        public bool IsPercent { get; set; }

        public bool IsNotPercent { get; set; }

        public int Team1Number { get; set; }

        public string Team1Percent { get; set; }

        public int Team1PercentSizeDp { get; set; }

        public int Team2Number { get; set; }

        public string Team2Percent { get; set; }

        public int Team2PercentSizeDp { get; set; }

        public string ColorRgbTeam1 { get; set; }

        public string ColorRgbTeam2 { get; set; }
    }
}
