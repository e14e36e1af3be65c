/*
 * Adds no logic of its own: it hands its four builders to EventBuilder, and only the flat events
 * builder's type, IFlatEventsLiveBuilder, differs from what the base takes.
 */
using Sport.Apps.Core.Builders.Flat;

namespace Sport.Apps.Core.Builders
{
    public class EventLiveBuilder : EventBuilder, IEventLiveBuilder
    {
        /// <summary>
        /// Only the IFlatEventsLiveBuilder parameter narrows the base constructor's input.
        /// </summary>
        public EventLiveBuilder(IMarketsBuilder marketsBuilder, IFlatMarketsBuilder flatMarketsBuilder, IFlatEventsLiveBuilder flatEventsBuilder, IMarketTypeCategoryBuilder marketTypeCategoryBuilder) :
            base(marketsBuilder, flatMarketsBuilder, flatEventsBuilder, marketTypeCategoryBuilder)
        {
        }
    }
}
