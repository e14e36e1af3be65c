/*
 * Holds the penalty kicks of each team in two separate arrays.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public class PenaltyShootoutVm
    {
        public PenaltyKickVm[] PenaltyKicksForTeam1 { get; set; }
        public PenaltyKickVm[] PenaltyKicksForTeam2 { get; set; }
    }
}
