/*
 * Holds one selectable outcome: an identifier and its decimal odd, fixed at construction.
 */
namespace Sport.Business.Betting
{
    public class Choice
    {
        public readonly int ChoiceId;
        public readonly decimal Odd;

        public Choice(int choiceId, decimal odd)
        {
            ChoiceId = choiceId;
            Odd = odd;
        }
    }
}
