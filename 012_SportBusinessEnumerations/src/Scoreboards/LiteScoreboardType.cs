namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Scoreboard type used by the scoreboard web element to render an event.
    /// Types are obtained depending of event sport and final scores.
    /// </summary>
    public enum LiteScoreboardType
    {
        /// <summary>
        /// Values are ordinals, not translation keys. They are kept separate from ScoreboardType,
        /// whose numbering differs.
        /// </summary>
        NoScore = 0,
        TotalScoreOnly = 1,
        PeriodScoresOnly = 2,
        TotalScoreWithPeriod = 3,
        Tennis = 4,
        Formula1 = 5,
        Football = 6,
        Volley = 7
    }
}
