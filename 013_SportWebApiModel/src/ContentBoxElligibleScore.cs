/*
 * Ranks content box eligibility in three ascending levels, Min to Maxi.
 */
namespace Sport.WebApi.Model
{
    public enum ContentBoxElligibleScore
    {
        Min = 0,
        Medium = 1,
        Maxi = 2
    }
}
