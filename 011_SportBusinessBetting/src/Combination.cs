/*
 * Base for every bet combination: it stores its template and its own copy of the choice groups,
 * and derives the best and worst payout odds from them.
 */
using System.Collections.Generic;
using System;

namespace Sport.Business.Betting
{
    public abstract class Combination
    {
        public readonly decimal MaxWinningOdds;
        public readonly decimal MinWinningOdds;
        public readonly List<ChoicesCombination> ChoicesCombinations;
        public readonly CombinationTemplate Template;

        protected Combination(CombinationTemplate template, List<ChoicesCombination> combinations)
        {
            ChoicesCombinations = new List<ChoicesCombination>();
            ChoicesCombinations.AddRange(combinations);
            Template = template;

            MaxWinningOdds = default(decimal);
            MinWinningOdds = default(decimal);

            int nbChoicesCombinations = combinations.Count;
            for (int j = 0; j < nbChoicesCombinations; j++)
            {
                decimal odds = combinations[j].Odds;

                // With several groups each group's odds are rounded to two decimals before
                // summing, e.g. 2.345 becomes 2.34 under Math.Round's default to-even rounding; a
                // single group keeps its exact odds.
                MaxWinningOdds += (nbChoicesCombinations > 1) ? (Math.Round(odds * 100m) / 100.0m) : odds;

                // Zero stands for not yet set, so the first group's odds are always taken.
                if (MinWinningOdds == 0.0m || MinWinningOdds > odds)
                {
                    MinWinningOdds = odds;
                }
            }
        }
    }
}
