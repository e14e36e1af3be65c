/*
 * Groups choices into one bet whose odds are the product of its choices' odds, and builds
 * one-choice groups for single bets.
 */
using System.Collections.Generic;

namespace Sport.Business.Betting
{
    public class ChoicesCombination
    {
        public readonly List<Choice> Choices;
        public readonly decimal Odds;

        /// <summary>
        /// Keeps the caller's list itself and multiplies every Odd into Odds starting from 1, so
        /// odds 1.5 and 2.0 give 3.0 and an empty list gives 1.
        /// </summary>
        public ChoicesCombination(List<Choice> choices)
        {
            Choices = choices;
            Odds = 1;

            int nbChoices = choices.Count;
            for (int i = 0; i < nbChoices; i++)
            {
                Odds *= choices[i].Odd;
            }
        }

        public static List<ChoicesCombination> CreateAllSimpleChoicesCombinations(List<Choice> choices)
        {
            List<ChoicesCombination> combinations = new List<ChoicesCombination>();

            int nbChoices = choices.Count;
            for (int i = 0; i < nbChoices; i++)
            {
                List<Choice> choice = new List<Choice>();
                choice.Add(choices[i]);
                combinations.Add(new ChoicesCombination(choice));
            }

            return combinations;
        }

        /// <summary>
        /// A combination needs at least two choices.
        /// </summary>
        public static bool IsCombinationPossible(int nbChoices)
        {
            return nbChoices >= 2;
        }
    }
}
