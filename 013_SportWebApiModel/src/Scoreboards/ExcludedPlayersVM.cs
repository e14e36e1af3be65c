/*
 * Counts excluded players separately for each of the two teams.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public class ExcludedPlayersVm
    {
        public int ForTeam1 { get; set; }
        public int ForTeam2 { get; set; }
    }
}
