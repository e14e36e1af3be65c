namespace Sport.Business.Enumerations
{
    /// <summary>
    /// Decimal separator used to display odds
    /// </summary>
    public enum OddsSeparator
    {
        /// <summary>
        /// Dot separator, default
        /// </summary>
        Dot = 0,

        /// <summary>
        /// Comma separator
        /// </summary>
        Comma = 1
    }
}
