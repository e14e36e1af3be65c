/*
 * Display data for one player in a lineup: label, team number, optional position, card flags, five
 * goal flags, three GoalAgainst flags, substitution in or out with an optional substitution
 * number, Libelle and a stored HashCode value.
 */
namespace Sport.Apps.Core.Vm
{
    public class AppPlayerVm
    {
        public string PlayerLabel { get; set; }

        public int TeamNumber { get; set; }

        public int? Position { get; set; }

        public bool IsYellowCard { get; set; }

        public bool IsRedCard { get; set; }

        public bool GoalOne { get; set; }

        public bool GoalTwo { get; set; }

        public bool GoalThree { get; set; }

        public bool GoalFour { get; set; }

        public bool GoalFive { get; set; }

        public bool GoalAgainstOne { get; set; }

        public bool GoalAgainstTwo { get; set; }

        public bool GoalAgainstThree { get; set; }

        public bool IsSubstituteOut { get; set; }

        public bool IsSubstituteIn { get; set; }

        public int? SubstitutionNumber { get; set; }

        public string Libelle { get; set; }

        public int HashCode { get; set; }
    }
}
