namespace Sport.WebApi.Model.V2
{
    /// <summary>
    /// v2 Betradar data, the counterpart of the Betradar fields on LiteLiveVm.
    /// </summary>
    public class BetradarInfo
    {
        /// <summary>
        /// Betradar id associated to this event
        /// </summary>
        public string Id { get; set; }
        public int ScoreboardCoverageLevel { get; set; }
        public int CoverageMinimumLevel { get; set; }
        public bool ShowComments { get; set; }
    }
}
