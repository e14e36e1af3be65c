namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Action type enumeration
    /// </summary>
    public enum ActionTypes
    {
        /// <summary>
        /// The none
        /// </summary>
        None = 0,

        /// <summary>
        /// The card
        /// </summary>
        Card = 1,

        /// <summary>
        /// The goal
        /// </summary>
        Goal = 2,

        /// <summary>
        /// The penalty kick
        /// </summary>
        PenaltyKick = 3,

        /// <summary>
        /// The drop goal
        /// </summary>
        DropGoal = 4,

        /// <summary>
        /// The try
        /// </summary>
        Try = 5
    }
}
