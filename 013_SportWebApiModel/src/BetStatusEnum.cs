namespace Sport.WebApi.Model
{
    /// <summary>
    /// Values are non-contiguous (0, 2, 9); only these three are defined.
    /// </summary>
    public enum BetStatusEnum
    {
        Pending = 0,		// pending			// BetType.Combined, BetType.System
        InProgress = 2,		// inProgress		// BetType.Combined, BetType.System
        Ended = 9			// ended			// BetType.Combined, BetType.System
    }
}
