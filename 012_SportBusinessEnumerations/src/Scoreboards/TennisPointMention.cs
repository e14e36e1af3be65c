namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Sport Tennis TennisPointMention enumerations
    /// </summary>
    public enum TennisPointMention
    {
        /// <summary>
        /// NO POINTMENTION
        /// </summary>
        None = 0,

        /// <summary>
        /// POINTMENTION
        /// </summary>
        TieBreak = 1, /* POINTMENTION=tiebreak */

        /// <summary>
        /// POINTMENTION
        /// </summary>
        SuperTieBreak = 2, /* POINTMENTION=supertiebreak */
    }
}
