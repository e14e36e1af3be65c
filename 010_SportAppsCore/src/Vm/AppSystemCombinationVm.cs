/*
 * Describes one system bet combination: caption, code, combination count, odds range and the
 * selection ids of each combination, all set once in the constructor. Equality and hashing use
 * Code alone, so two instances with the same code match in lists and hash sets whatever their
 * other values are. ToString returns the caption.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppSystemCombinationVm
    {
        public AppSystemCombinationVm(string caption, string code, int choicesCombinationsCount, decimal maxWinningOdds, decimal minWinningOdds, List<List<int>> combinaisonsSelectionIdList)
        {
            Caption = caption;
            Code = code;
            NumberOfCombinaisons = choicesCombinationsCount;
            MaxWinningOdds = maxWinningOdds;
            MinWinningOdds = minWinningOdds;
            // The list is stored as given, not copied, so changes the caller later makes to it
            // show here.
            CombinaisonsSelectionIdList = combinaisonsSelectionIdList;
        }

        public string Caption
        {
            get; private set;
        }

        public string Code
        {
            get; private set;
        }

        public int NumberOfCombinaisons
        {
            get; private set;
        }

        public decimal MaxWinningOdds
        {
            get; private set;
        }

        public decimal MinWinningOdds
        {
            get; private set;
        }

        public List<List<int>> CombinaisonsSelectionIdList
        {
            get;
            private set;
        }


        public override string ToString()
        {
            return Caption;
        }

        public override bool Equals(object obj)
        {
            var otherSystemCombination = obj as AppSystemCombinationVm;
            // Null or an object of another type gives false; otherwise only the codes are
            // compared, ordinally.
            return otherSystemCombination != null && otherSystemCombination.Code == Code;
        }

        public override int GetHashCode()
        {
            // A null code hashes to 0, which stays consistent with Equals treating two null codes
            // as equal.
            return Code != null ? Code.GetHashCode() : 0;
        }
    }
}
