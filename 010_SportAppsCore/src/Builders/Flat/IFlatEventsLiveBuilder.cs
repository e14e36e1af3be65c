/*
 * Declares no members of its own beyond IFlatEventsBuilder's.
 */
namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatEventsLiveBuilder : IFlatEventsBuilder
    {
    }
}
