/*
 * One statistic compared across two teams, with a number and a percent stored for each side;
 * IsPercent travels as a bool, unlike the integer flags elsewhere.
 */
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class StatisticVm
    {
        [DataMember(Name = "libelle")]
        public string Libelle;
        [DataMember(Name = "isPercent")]
        public bool IsPercent;
        [DataMember(Name = "team1Number")]
        public int Team1Number;
        [DataMember(Name = "team1Percent")]
        public int Team1Percent;
        [DataMember(Name = "team2Number")]
        public int Team2Number;
        [DataMember(Name = "team2Percent")]
        public int Team2Percent;
    }
}
