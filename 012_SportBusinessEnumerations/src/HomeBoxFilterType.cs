namespace Sport.Business.Enumerations
{
    /// <summary>
    /// Sport enumerations for Upcoming scoreboard structure
    /// </summary>
    public enum HomeBoxFilterType
    {
        /// <summary>
        /// No filter, default type
        /// </summary>
        All = 0,

        /// <summary>
        ///  Sport betting
        /// </summary>
        Sport = 1,

        /// <summary>
        /// Other betting
        /// </summary>
        Other = 2
    }
}
