/*
 * Adds a single total score to the base scoreboard contract.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public interface IScoreboardTotalScoreVm : IScoreboardVm
    {
        ScoreVm TotalScore { get; set; }
    }
}
