namespace Sport.Business.Betting
{
    /// <summary>
    /// The kind of a bet: its code, its display name and its help text (overlib), and how many
    /// stakes it makes for a number of selections.
    /// </summary>
    public abstract class CombinationTemplate
    {
        public readonly string Code;
        public readonly string Name;
        public string Overlib;

        protected CombinationTemplate(string code, string name)
        {
            Code = code;
            Name = name;
            Overlib = string.Empty;
        }

        public abstract string FormatName(int nbChoices);

        public abstract string FormatOverlib(int nbChoices);

        public abstract int GetNbChoicesCombinations(int nbChoices);

        public abstract int GetNbClassicCombinations(int nbChoices);

        public abstract int GetNbSimpleCombinations(int nbChoices);
    }
}
