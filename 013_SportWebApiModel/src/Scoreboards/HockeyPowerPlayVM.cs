/*
 * Holds power-play text for each of the two teams.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public class HockeyPowerPlayVm
    {
        public string ForTeam1 { get; set; }
        public string ForTeam2 { get; set; }
    }
}
