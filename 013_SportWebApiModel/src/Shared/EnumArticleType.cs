/*
 * Types an article as live, prelive or competition, implicitly numbered 0, 1 and 2.
 */
namespace Sport.WebApi.Model.Shared
{
    public enum EnumArticleType
    {
        Live,
        PreLive,
        Competition
    }
}
