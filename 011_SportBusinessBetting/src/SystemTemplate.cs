/*
 * Describes one system bet type: how many bets it makes for each number of choices, its minimum
 * winning size and its fixed choice count, both read from the code string. The count table feeds
 * the name formatting and the split between single and other bets.
 */
using System.Collections.Generic;

namespace Sport.Business.Betting
{
    public class SystemTemplate : CombinationTemplate
    {
        public readonly int N;
        public readonly int PMin;

        private readonly Dictionary<int, int> _combinationsByChoices;

        public static string TranslatedLabel;

        public SystemTemplate(string code, int[][] combinations, string name)
            : base(code, name)
        {
            _combinationsByChoices = new Dictionary<int, int>();
            for (int i = 0; i < combinations.Length; i++)
            {
                _combinationsByChoices[combinations[i][0]] = combinations[i][1];
            }

            // The seventh character is PMin and an optional eighth is N, so "System2" gives PMin 2
            // and N -1 (an X/Y system) while "System24" gives PMin 2 and N 4.
            PMin = int.Parse(code.Substring(6, 1));
            N = code.Length == 7 ? -1 : int.Parse(code.Substring(7, 1));
        }

        public bool IsXYSystem()
        {
            return N == -1;
        }

        public int NbChoicesMin()
        {
            // An X/Y system needs one more choice than its size, e.g. System3 needs 4; a fixed
            // system needs exactly N.
            return IsXYSystem() ? PMin + 1 : N;
        }

        public int NbChoicesMax()
        {
            return IsXYSystem() ? EvsavelSystems.MaxNbChoicesInSystem : N;
        }

        public override string FormatName(int nbChoices)
        {
            return Name
                .Replace("%s%", TranslatedLabel)
                .Replace("%y%", nbChoices.ToString());
        }

        public override string FormatOverlib(int nbChoices)
        {
            return Overlib
                .Replace("%NbChoix%", nbChoices.ToString())
                .Replace("%NbPari%", GetNbChoicesCombinations(nbChoices).ToString());
        }

        public override int GetNbChoicesCombinations(int nbChoices)
        {
            // Looks up the table; a choice count not listed throws KeyNotFoundException, e.g.
            // System24 with 5 choices.
            return _combinationsByChoices[nbChoices];
        }

        public override int GetNbClassicCombinations(int nbChoices)
        {
            // Counts the bets other than singles, e.g. Lucky 15 with 4 choices gives 15 - 4 = 11.
            return GetNbChoicesCombinations(nbChoices) - GetNbSimpleCombinations(nbChoices);
        }

        public override int GetNbSimpleCombinations(int nbChoices)
        {
            if (PMin != 1)
            {
                return 0;
            }

            return nbChoices;
        }
    }
}
