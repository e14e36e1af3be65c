namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Sport Volleyball VolleyballSetPointMention enumerations
    /// </summary>
    public enum VolleyballSetPointMention
    {
        /// <summary>
        /// No set point
        /// </summary>
        None = 0,

        /// <summary>
        /// Point for volleyball set, translation key set as int
        /// </summary>
        Set = 712789, /* CURRENTPOINTMENTION=setpoint */

        /// <summary>
        /// Point for volleyball set, translation key match as int
        /// </summary>
        Match = 712791, /* CURRENTPOINTMENTION=matchpoint */

        /// <summary>
        /// Point for volleyball set, translation key championship as int
        /// </summary>
        Championship = 712816, /* CURRENTPOINTMENTION=chamΡpionshppoint */
    }
}
