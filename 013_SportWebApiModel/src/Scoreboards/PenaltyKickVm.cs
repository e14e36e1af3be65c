namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Represents one penalty kick
    /// </summary>
    public class PenaltyKickVm
    {
        /// <summary>
        /// Minute of the match when the kick was taken.
        /// </summary>
        public int ActionMinute { get; set; }
        public bool IsScored { get; set; }
        public string PlayerName { get; set; }
    }
}
