/*
 * Records one card shown: its color letter, minute and player name.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public class CardActionVm
    {
        public char CardColor { get; set; }
        public int ActionMinute { get; set; }
        public string PlayerName { get; set; }
    }
}
