namespace Sport.WebApi.Model
{
    /// <summary>
    ///     Maps DB's Core.TExternalSportSystem
    /// </summary>
    public enum TopCompetitionIconEnum
    {
        Default = -1,
        Foot = 1,
        Basket = 4,
        Rugby = 5,
        Hand = 9,
        Hockey = 13,
        /// <summary>
        /// Tennis is 2 though declared last; the values follow the mapped ids, not the declaration
        /// order.
        /// </summary>
        Tennis = 2,
        Volleyball = 23,
        Water_Polo = 26,
        Cricket = 34,
        /// <summary>
        /// Competition icons that are not a sport: European, world and multi-sport competitions.
        /// </summary>
        Uefa = 101,
        Fifa = 102,
        Multisport = 103
    }
}
