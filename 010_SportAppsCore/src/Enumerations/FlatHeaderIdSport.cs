/*
 * Header kinds for flat lists, with explicit values running from None at 0 to Empty at 8.
 */
namespace Sport.Apps.Core.Enumerations
{
    public enum FlatHeaderIdSport
    {
        None = 0,
        Normal = 1,
        NormalWithAdditionalInfo = 2,
        Live = 3,
        LastMinutes = 4,
        PopularBets = 5,
        Favorites = 6,
        Outright = 7,
        Empty = 8
    }
}
