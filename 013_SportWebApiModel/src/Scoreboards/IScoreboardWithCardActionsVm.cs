/*
 * Holds card actions per side, one array for each team.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public interface IScoreboardWithCardActionsVm
    {
        CardActionVm[] CardActionsForTeam1 { get; set; }

        CardActionVm[] CardActionsForTeam2 { get; set; }
    }
}
