// Stand-in for the Betradar data model's live-comment pictograms (Betradar.Model.Pictos): the code of
// the icon a live comment carries. The app shows the icon named after the lower-cased member.
namespace Betradar.Model
{
    public enum Pictos
    {
        FootGoal = 1,
        FootGoalAgainst = 2,
        FootPenalty = 3,
        TennisGameWon = 6,
        TennisBreak = 7,
        FootYCard = 8,
        FootRCard = 9,
        FootSubstitution = 10,
        FootCornerWon = 13,
        FootFreeKick = 14,
        FootOffside = 15,
        FunFact = 16
    }
}
