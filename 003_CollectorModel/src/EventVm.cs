/*
 * Gathers one event's statistics, team style, line-ups, comments and fun facts into a data
 * contract. Language has no DataMember, so the data contract serializer leaves it out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class EventVm
    {
        [DataMember] public int EvsavelId;
        public string Language;
        [DataMember] public List<StatisticVm> Statistics;
        [DataMember] public TeamsStyleVm TeamsStyleVm;
        [DataMember] public List<TeamCompositionVm> TeamCompositions;

        [DataMember]
        public List<CommentVm> Comments { get; set; }

        [DataMember]
        public List<CommentVm> FunFacts { get; set; }

        public override string ToString()
        {
            return string.Concat(EvsavelId, " ", Language);
        }

        public int GetTeamCompositionHashCode()
        {
            // -1 stands for a missing list, while an empty list yields 0.
            if (TeamCompositions == null)
                return -1;

            // Multiplication binds tighter than XOR, so entries a then b give a*37 ^ b, and
            // reordering the list changes the result.
            return TeamCompositions.Aggregate(0, (totalHashCode, sel) => totalHashCode * 37 ^ sel.GetHashCode());
        }
    }
}
