using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Used in v1, where Live data is directly included into the LiteLiveVM viewmodel. V2 and over has dedicated views.
    /// We're still supporting this model for all native versions in production
    /// </summary>
    public class LiveVm : LiteLiveVmComents
    {
        /// <summary>
        /// v1 live payload with the full scoreboard and comments.
        /// </summary>
        public ScoreboardVm Scoreboard { get; set; }
    }
}
