/*
 * Main colour code string for each of the two teams, under keys t1Color and t2Color.
 */
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class TeamsStyleVm
    {
        [DataMember(Name = "t1Color")]
        public string MainColorCodeTeam1;

        [DataMember(Name = "t2Color")]
        public string MainColorCodeTeam2;
    }
}
