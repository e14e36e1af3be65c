namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Represents the current status of the event to be configured in the Scoreboard
    /// </summary>
    public enum LiveDisplayStatus
    {
        /// <summary>
        /// Running is the zero value, so an unset status reads as Running.
        /// </summary>
        Running = 0,
        Started = 1,
        Ended = 2,
        Suspended = 3
    }
}
