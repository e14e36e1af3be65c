/*
 * Exposes the current tennis game score, apart from the base scoreboard contract.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public interface ITennisScoreboardVm
    {
        TennisGameScoreVm GameScore { get; set; }
    }
}
