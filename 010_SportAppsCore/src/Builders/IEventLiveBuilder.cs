namespace Sport.Apps.Core.Builders
{
    /// <summary>
    /// The event builder of live events, whose flat lines come from the live flat events builder.
    /// </summary>
    public interface IEventLiveBuilder : IEventBuilder
    {
    }
}
