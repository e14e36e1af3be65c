namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Event Tennis Court Type
    /// </summary>
    public enum TennisCourtTypes
    {
        /// <summary>
        /// Hard
        /// </summary>
        Hard = 2,

        /// <summary>
        /// Clay
        /// </summary>
        Clay = 1,

        /// <summary>
        /// Grass
        /// </summary>
        Grass = 3,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0
    }
}
