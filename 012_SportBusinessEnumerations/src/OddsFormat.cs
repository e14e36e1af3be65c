namespace Sport.Business.Enumerations
{
    /// <summary>
    /// Sport enumerations for available odds formats
    /// </summary>
    public enum OddsFormat
    {
        /// <summary>
        /// No particular format
        /// </summary>
        None = 0,

        /// <summary>
        /// Display format Decimal
        /// </summary>
        Eu = 1,

        /// <summary>
        /// Display format Fraction
        /// </summary>
        Uk = 2,

        /// <summary>
        /// Display format American
        /// </summary>
        Us = 3
    }
}
