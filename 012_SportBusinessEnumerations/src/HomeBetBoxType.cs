namespace Sport.Business.Enumerations
{
    /// <summary>
    /// Sport enumerations for Box bet type representation on SportHome
    /// </summary>
    public enum HomeBetBoxType
    {
        /// <summary>
        /// EAM0 - Box favorites
        /// </summary>
        FavoritesMarkets = 0,

        /// <summary>
        /// EAMA - Box lastminutes
        /// </summary>
        LastMinutesMarkets = 1,

        /// <summary>
        /// EAM9 - Box populars
        /// </summary>
        PopularMarkets = 2,

        /// <summary>
        /// EAMH - Box Coupons
        /// </summary>
        Coupons = 3
    }
}
