/*
 * Data contract for one player line in a team composition, with cards, goals and substitution
 * details. Its hash covers every numeric field but neither FirstName nor Name, and EventVm folds
 * these hashes into one line-up value.
 */
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class TeamCompositionVm
    {
        [DataMember(Name = "teamNumber")]
        public int TeamNumber { get; set; }

        [DataMember(Name = "pos")]
        public int? Position { get; set; }

        [DataMember(Name = "shirtNumber")]
        public int ShirtNumber { get; set; }

        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }


        [DataMember(Name = "numberOfYellowCards")]
        public int NumberOfYellowCards { get; set; }

        [DataMember(Name = "numberOfRedCards")]
        public int NumberOfRedCards { get; set; }

        [DataMember(Name = "numberOfGoal")]
        public int? NumberOfGoal { get; set; }

        [DataMember(Name = "numberOfGoalAgainst")]
        public int? NumberOfGoalAgainst { get; set; }

        [DataMember(Name = "isSubstitute")]
        public int IsSubstitute { get; set; }

        [DataMember(Name = "SubstitutionNumber")]
        public int? SubstitutionNumber { get; set; }

        public override string ToString()
        {
            // A null NumberOfGoal is formatted as empty text after "G: ".
            return string.Format("{0} Y:{1} R:{2} G: {3}", Name, NumberOfYellowCards, NumberOfRedCards, NumberOfGoal);
        }

        public override int GetHashCode()
        {
            // Each field gets its own multiplier before the XOR, so equal values in two fields do
            // not cancel out. A null nullable field contributes 0: with Position null and
            // ShirtNumber 5, the first two terms give 0 ^ 10.
            return Position.GetHashCode()
                   ^ ShirtNumber.GetHashCode()*2
                   ^ NumberOfYellowCards.GetHashCode()*3
                   ^ NumberOfRedCards.GetHashCode()*5
                   ^ NumberOfGoal.GetHashCode()*7
                   ^ IsSubstitute.GetHashCode()*11
                   ^ SubstitutionNumber.GetHashCode()*13
                   ^ NumberOfGoalAgainst.GetHashCode()*21
                   ^ TeamNumber.GetHashCode()*23;
        }
    }
}
