namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Scoreboard type used by the scoreboard web element to render an event.
    /// Types are obtained depending of event sport and final scores.
    /// </summary>
    public enum ScoreboardType
    {
        /// <summary>
        /// Used by sports which are not with score (roller derby, pool, waterskiing, snooker, bowls, cricket, darts, ...)
        /// </summary>
        NoScore = 0,

        /// <summary>
        /// Has only the "total score" (set-tennis, badminton, table-tennis, ...)
        /// </summary>
        TotalScoreOnly = 1,

        /// <summary>
        /// Has period scores but with no total score which represents the addition of all period scores (pmu-horse-racing, pmu-dog-racing, formula-1, ...)
        /// </summary>
        PeriodScoresOnly = 2,

        /// <summary>
        /// Has total score + period scores (football, basketball, handball, rugby, ice-hockey, baseball, american-football, ...)
        /// </summary>
        Detailed = 3,

        /// <summary>
        /// The hockey
        /// </summary>
        Hockey = 4,

        /// <summary>
        /// The tennis
        /// </summary>
        Tennis = 5,

        /// <summary>
        /// The volley
        /// </summary>
        Volley = 6,

        /// <summary>
        /// The football
        /// </summary>
        Football = 7,

        /// <summary>
        /// The handball
        /// </summary>
        Handball = 8,

        /// <summary>
        /// The futsal
        /// </summary>
        Futsal = 9,

        /// <summary>
        /// The rugby
        /// </summary>
        Rugby = 10,

        /// <summary>
        /// The formula1
        /// </summary>
        Formula1 = 11,

        /// <summary>
        /// Sports scored by sets, shown with the detailed scoreboard
        /// </summary>
        SetsScore = 12,

        /// <summary>
        /// The basketball, shown with the detailed scoreboard
        /// </summary>
        BasketballScore = 13,

        /// <summary>
        /// The table tennis, shown with the detailed scoreboard
        /// </summary>
        TableTennisScore = 14,

        /// <summary>
        /// The badminton, shown with the detailed scoreboard
        /// </summary>
        BadmintonScore = 15,
    }
}
