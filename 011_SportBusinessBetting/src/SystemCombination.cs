/*
 * Builds system bets from a list of choices: each X/Y system plays every subset of one size, and
 * the full cover and Lucky systems reuse those subsets plus the accumulator and the singles.
 * Combine enumerates the subsets of indices in lexicographic order, using a table of factorials to
 * know how many there are. Every result is handed to the Combination base constructor with the
 * matching template from EvsavelSystems.
 */
using System.Collections.Generic;

namespace Sport.Business.Betting
{
    public class SystemCombination : Combination
    {
        /// <summary>
        /// Holds 0! to 20!, the largest factorials that fit in a long; Factorial reads it directly,
        /// so arguments must lie from 0 to 20, and system choice counts stay at 8 or below.
        /// </summary>
        private static readonly long[] _factorials;

        static SystemCombination()
        {
            _factorials = new long[21];
            _factorials[0] = 1;
            for (int i = 1; i < 21; i++)
            {
                _factorials[i] = i * _factorials[i - 1];
            }
        }

        private SystemCombination(SystemTemplate template, List<ChoicesCombination> combinations)
            : base(template, combinations)
        {
        }

        public static SystemCombination CreateXYSystemCombinations(int pMin, List<Choice> choices)
        {
            int nbChoices = choices.Count;

            // pMin must lie between 2 and nbChoices - 1, e.g. 5 choices allow sizes 2, 3 and 4;
            // System3 on 5 choices gives C(5,3) = 10 groups.
            if (!EvsavelSystems.IsSystemPossible(nbChoices) || pMin < 2 || pMin >= nbChoices)
            {
                return null;
            }

            List<ChoicesCombination> combinations = Combine(choices, pMin);

            return new SystemCombination(EvsavelSystems.Get(nbChoices, pMin, true), combinations);
        }

        private static void AddCombinations(List<ChoicesCombination> combos, List<ChoicesCombination> combosToAdd)
        {
            for (int i = 0; i < combosToAdd.Count; i++)
            {
                combos.Add(combosToAdd[i]);
            }
        }

        public static List<SystemCombination> CreateAllXYSystemCombinations(List<Choice> choices)
        {
            List<SystemCombination> combinations = new List<SystemCombination>();
            int nbChoices = choices.Count;

            if (EvsavelSystems.IsSystemPossible(nbChoices))
            {
                // Produces one X/Y system per subset size, nbChoices - 2 systems in all, or an
                // empty list outside 3 to 8 choices.
                for (int i = 2; i < nbChoices; i++)
                {
                    SystemCombination comb = CreateXYSystemCombinations(i, choices);
                    combinations.Add(comb);
                }
            }

            return combinations;
        }

        public static List<SystemCombination> CreateAllSystemCombinations(List<Choice> choices)
        {
            List<SystemCombination> combinations = new List<SystemCombination>();
            int nbChoices = choices.Count;

            if (EvsavelSystems.IsSystemPossible(nbChoices))
            {
                List<ChoicesCombination> allSimpleChoicesCombinations = ChoicesCombination.CreateAllSimpleChoicesCombinations(choices);

                List<ChoicesCombination> xyCombos = new List<ChoicesCombination>();

                for (int i = 2; i < nbChoices; i++)
                {
                    SystemCombination xyComb = CreateXYSystemCombinations(i, choices);
                    combinations.Add(xyComb);
                    // Collects every subset from size 2 up to nbChoices - 1 across all X/Y systems
                    // built so far.
                    AddCombinations(xyCombos, xyComb.ChoicesCombinations);
                }

                SystemTemplate system = EvsavelSystems.Get(nbChoices, 2, false);
                if (system != null)
                {
                    // The full cover adds the accumulator of all choices; the base constructor
                    // copies xyCombos, so adding singles below leaves this system unchanged, e.g.
                    // 4 choices give 6 + 4 + 1 = 11 groups for Yankee.
                    xyCombos.Add(new ChoicesCombination(choices));
                    combinations.Add(new SystemCombination(system, xyCombos));
                }

                system = EvsavelSystems.Get(nbChoices, 1, false);
                if (system != null)
                {
                    // Lucky adds one single per choice to the same groups, e.g. Yankee's 11 plus 4
                    // singles makes Lucky 15; for 7 or 8 choices Get returns null and no Lucky
                    // system is added.
                    AddCombinations(xyCombos, allSimpleChoicesCombinations);
                    combinations.Add(new SystemCombination(system, xyCombos));
                }
            }

            return combinations;
        }

        private static long Factorial(int nb)
        {
            return _factorials[nb];
        }

        private static List<ChoicesCombination> Combine(List<Choice> choices, int r)
        {
            int currentIndex = r - 1;
            int branch = 0;

            int n = choices.Count;

            // C(n, r) is the number of subsets to emit; the first is written before the loop, so
            // the loop runs at most numberLeft - 1 more times.
            long numberLeft = Factorial(n) / (Factorial(r) * Factorial(n - r));

            List<int> number = new List<int>();
            List<Choice> choice = new List<Choice>();
            List<ChoicesCombination> resultCombinations = new List<ChoicesCombination>();

            // Starts from the indices 0 to r - 1, the smallest subset.
            for (int i = 0; i <= r - 1; i++)
            {
                number.Add(i);
                choice.Add(choices[number[i]]);
            }
            resultCombinations.Add(new ChoicesCombination(choice));

            for (int j = 1; j <= numberLeft - 1; j++)
            {
                for (int k = 1; k <= 100; k++)
                {
                    number[currentIndex] += 1;
                    int next = 0;
                    // Position p may hold at most n - r + p; past that the previous position is
                    // advanced and all later ones reset to consecutive values, e.g. with n = 4, r
                    // = 2, {0,3} becomes {1,2}.
                    if (number[currentIndex] > n - (r - currentIndex))
                    {
                        next = 1;
                        currentIndex -= 1;
                        if (currentIndex < 0)
                        {
                            return resultCombinations;
                        }
                        number[currentIndex] += 1;

                        for (int g = currentIndex + 1; g <= r - 1; g++)
                        {
                            number[g] = number[g - 1] + 1;
                        }
                        branch = 0;
                        // Moves currentIndex back to the rightmost position still below its
                        // maximum so the next step increments it.
                        for (int l = r - 1; l >= currentIndex; l += -1)
                        {
                            if (number[l] < (n - (r - l) + 1))
                            {
                                currentIndex = l;
                                branch = 1;
                                break;
                            }
                        }
                    }

                    if (branch == 1)
                    {
                        branch = 0; break;
                    }

                    if (next == 0)
                    {
                        break;
                    }
                }

                choice = new List<Choice>();

                for (int m = 0; m <= r - 1; m++)
                {
                    choice.Add(choices[number[m]]);
                }
                resultCombinations.Add(new ChoicesCombination(choice));

                // Stops once every position holds its maximum, i.e. the last subset {n-r, ...,
                // n-1} has been emitted; with n = 4, r = 2 the order is
                // {0,1},{0,2},{0,3},{1,2},{1,3},{2,3}.
                int stop = 0;
                for (int o = 0; o <= r - 1; o++)
                {
                    if (number[o] != n - (r - o))
                    {
                        stop = 1; break;
                    }
                }

                if (stop == 0)
                {
                    break;
                }
            }

            return resultCombinations;
        }
    }
}
