/*
 * Builds the plain accumulator bet: all given choices go into a single ChoicesCombination, so the
 * resulting Combination has one group whose odds are the product of every choice's odd.
 */
using System.Collections.Generic;

namespace Sport.Business.Betting
{
    public class ClassicCombination : Combination
    {
        protected ClassicCombination(CombinationTemplate template, List<ChoicesCombination> combinations)
            : base(template, combinations)
        {
        }

        public static ClassicCombination CreateClassicCombination(ClassicCombinationTemplate template, List<Choice> choices)
        {
            List<ChoicesCombination> combinations = new List<ChoicesCombination>();
            combinations.Add(new ChoicesCombination(choices));

            return new ClassicCombination(template, combinations);
        }
    }
}
