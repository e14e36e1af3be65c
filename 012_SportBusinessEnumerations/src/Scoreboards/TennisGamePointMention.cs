namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Sport Tennis GamePointMention enumerations
    /// </summary>
    public enum TennisGamePointMention
    {
        /// <summary>
        /// NO CURRENTPOINTMENTION
        /// </summary>
        None = 0,

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Deuce = 1, /* CURRENTPOINTMENTION=deuce */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Game = 2, /* CURRENTPOINTMENTION=gamepoint */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Deciding = 3, /* CURRENTPOINTMENTION=decidingpoint */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Break = 4, /* CURRENTPOINTMENTION=brakpoint */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Set = 5, /* CURRENTPOINTMENTION=setpoint */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Match = 6, /* CURRENTPOINTMENTION=matchpoint */

        /// <summary>
        /// CURRENTPOINTMENTION
        /// </summary>
        Championship = 7, /* CURRENTPOINTMENTION=chamΡpionshppoint */
    }
}
