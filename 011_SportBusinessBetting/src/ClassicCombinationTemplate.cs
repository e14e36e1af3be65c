/*
 * Gives the accumulator kind of bet fixed answers: its name and help text stay the same for any
 * number of selections, and it always counts as one combined stake and no single stakes.
 */
namespace Sport.Business.Betting
{
    /// <summary>
    /// A plain accumulator: one stake that covers every selection.
    /// </summary>
    public class ClassicCombinationTemplate : CombinationTemplate
    {
        public ClassicCombinationTemplate(string code, string name)
            : base(code, name)
        {
        }

        public override string FormatName(int nbChoices)
        {
            return Name;
        }

        public override string FormatOverlib(int nbChoices)
        {
            return Overlib;
        }

        /// <summary>
        /// Any nbChoices, even 0, gives 1, because all the selections are joined into a single
        /// combination.
        /// </summary>
        public override int GetNbChoicesCombinations(int nbChoices)
        {
            return 1;
        }

        public override int GetNbClassicCombinations(int nbChoices)
        {
            return 1;
        }

        public override int GetNbSimpleCombinations(int nbChoices)
        {
            return 0;
        }
    }
}
