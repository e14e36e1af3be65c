/*
 * Event filter carrying date, sport and flag criteria. It can produce a copy that drops criteria
 * so that fewer distinct cache keys arise. It can also convert itself to a live filter and report
 * whether it is empty. FilteredEventsRequestUriFormatter serializes the cache-friendly copy into
 * the query string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sport.Apps.Core.WebApi.Filters
{
    public class EventsFilterProperties: IEventFilter, IEventFilterByDate
    {
        public string Date { get; set; }
        public List<int> SportIds { get; set; }
        public bool? HasLive { get; set; }
        /// <summary>
        /// This is the local offset from UTC in minutes with the sign flipped, computed on every
        /// read: at UTC+2, TotalMinutes is 120, so the value is -120.
        /// </summary>
        public int? TimeZone => -(int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
        public bool? Boost { get; set; }
        public bool? CashOut { get; set; }
        public bool? LiveStreaming { get; set; }

        /// <summary>
        /// The copy keeps Date and HasLive and drops SportIds and Boost. It turns any set CashOut
        /// or LiveStreaming into false, so a true request and a false request share one URI.
        /// </summary>
        public IEventFilter AsCacheFriendly()
        {
            return new EventsFilterProperties
            {
                Date = Date,
                HasLive = HasLive,
                SportIds = null /* Exclude results by sport in order to optimize cache storage */,
                Boost = null, // don't take it into account. Filtering for other purposes
                CashOut = CashOut.HasValue ? false : (bool?)null, // don't take it into account. Filtering for other purposes
                LiveStreaming = LiveStreaming.HasValue ? false : (bool?)null // don't take it into account. Filtering for other purposes
            };
        }

        /// <summary>
        /// Date and HasLive are not carried over, and the SportIds list reference is shared rather
        /// than copied.
        /// </summary>
        public LivesFilterProperties ToLivesFilterProperties()
        {
            return new LivesFilterProperties
            {
                SportIds = SportIds,
                Boost = Boost,
                CashOut = CashOut,
                LiveStreaming = LiveStreaming
            };
        }
    }

    public static class EventsFilterPropertiesExtensions
    {
        /// <summary>
        /// Null counts as empty. A Date, a non-empty sport list, a TimeZone value or a true flag
        /// makes the filter non-empty; HasLive is not examined.
        /// </summary>
        public static bool IsEmptyOrNull(this EventsFilterProperties eventsFilterProperties)
        {
            if (eventsFilterProperties == null)
                return true;

            if (!string.IsNullOrEmpty(eventsFilterProperties.Date))
                return false;

            if (eventsFilterProperties.SportIds != null && eventsFilterProperties.SportIds.Any())
                return false;

            if (eventsFilterProperties.TimeZone != null)
                return false;

            if (eventsFilterProperties.Boost != null && (bool) eventsFilterProperties.Boost)
                return false;

            if (eventsFilterProperties.CashOut != null && (bool)eventsFilterProperties.CashOut)
                return false;

            if (eventsFilterProperties.LiveStreaming != null && (bool)eventsFilterProperties.LiveStreaming)
                return false;

            return true;
        }
    }
}
