/*
 * Filters live resumes and events by sport ids, multi boost, cash out and live streaming, using a
 * parallel set of extension methods for each item type. ApplyFilters returns the input list itself
 * when the list is null or empty, or when no filter is active. Otherwise it chains the four
 * filters lazily in a fixed order. LivesFilterProperties carries the filter values and can produce
 * a reduced copy, and its extension decides whether any filter is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.WebApi.Filters
{
    public static class FiltersHelpers
    {
        /// <summary>
        /// For a list of <param name="lives"></param>, apply <param name="filters"></param> 
        /// Returns the resulting list of Lives
        /// </summary>
        public static IEnumerable<LiveResumeVm> ApplyFilters(LivesFilterProperties filters, List<LiveResumeVm> lives)
        {
            // Null and empty input come back as is, so callers may receive null; an inactive
            // filter also returns the same list instance, not a copy.
            if (lives == null || !lives.Any())
                return lives;
            if (filters == null || filters.IsEmptyOrNull())
                return lives;

            // The result is a deferred LINQ query, so filtering runs each time the caller
            // enumerates it, against the list as it is at that moment.
            var filteredResult = lives
                .FilterBySportIds(filters.SportIds)
                .FilterByMultiBoost(filters.Boost)
                .FilterByCashOut(filters.CashOut)
                .FilterByLiveStreaming(filters.LiveStreaming);

            return filteredResult;
        }

        /// <summary>
        /// For a list of <param name="events"></param>, apply <param name="filters"></param> 
        /// Returns the resulting list of Events
        /// </summary>
        public static IEnumerable<EventVm> ApplyFilters(EventsFilterProperties filters, List<EventVm> events)
        {
            if (events == null || !events.Any())
                return events;
            if (filters == null || filters.IsEmptyOrNull())
                return events;

            var filteredResult = events
                .FilterBySportIds(filters.SportIds)
                .FilterByMultiBoost(filters.Boost)
                .FilterByCashOut(filters.CashOut)
                .FilterByLiveStreaming(filters.LiveStreaming);

            return filteredResult;
        }

        private static IEnumerable<LiveResumeVm> FilterBySportIds(this IEnumerable<LiveResumeVm> lives, ICollection<int> sportIds)
        {
            if (sportIds == null || !sportIds.Any())
                return lives;

            // A live is kept when its scoreboard's sport id is in the list; e.g. ids {1, 2} keep
            // sport 2 and drop sport 5.
            return lives.Where(live => sportIds.Contains(live.Scoreboard.SportId));
        }

        internal static IEnumerable<LiveResumeVm> FilterByMultiBoost(this IEnumerable<LiveResumeVm> lives, bool? withMultiBoostOnly)
        {
            // Null and false both leave the input untouched; only true restricts it. Every boolean
            // filter here follows this rule.
            if (!withMultiBoostOnly.HasValue || !withMultiBoostOnly.Value)
                return lives;

            return lives.Where(live => live.LiveEvent.HasMultipleBoostMarkets);
        }

        /// <summary>
        /// For the lives <param name="lives"></param> keep only those which have cash out markets
        /// Returns the resulting list of LiveResume
        /// </summary>
        internal static IEnumerable<LiveResumeVm> FilterByCashOut(this IEnumerable<LiveResumeVm> lives, bool? withCashOutOnly)
        {
            if (!withCashOutOnly.HasValue || !withCashOutOnly.Value)
                return lives;

            return lives.Where(l => HasCashOutMarkets(l.LiveEvent));
        }

        /// <summary>
        /// For the lives <param name="lives"></param> keep only those which have live streaming
        /// Returns the resulting list of liveResume
        /// </summary>
        internal static IEnumerable<LiveResumeVm> FilterByLiveStreaming(this IEnumerable<LiveResumeVm> lives, bool? withLiveStreamingOnly)
        {
            if (!withLiveStreamingOnly.HasValue || !withLiveStreamingOnly.Value)
                return lives;

            // When streaming is required, lives without a LiveEvent are dropped instead of being
            // dereferenced.
            return lives.Where(e => e.LiveEvent != null && e.LiveEvent.HasLiveStreaming);
        }

        private static IEnumerable<EventVm> FilterBySportIds(this IEnumerable<EventVm> events, ICollection<int> sportIds)
        {
            if (sportIds == null || !sportIds.Any())
                return events;

            // Unlike the lives version, a null sequence yields a new empty list here once sport
            // ids are given.
            return events == null ?
                new List<EventVm>() :
                events.Where(myEvent => sportIds.Contains(myEvent.Competition.Sport.Id));
        }

        /// <summary>
        /// For a list of events, returns only those which have no non multi boost market and at least one market eligible for multi boost
        /// Returns events untouched if <param name="withMultiBoostOnly"></param> is not true
        /// </summary>
        internal static IEnumerable<EventVm> FilterByMultiBoost(this IEnumerable<EventVm> events, bool? withMultiBoostOnly)
        {
            if (!withMultiBoostOnly.HasValue || !withMultiBoostOnly.Value)
                return events;
            if (events == null)
                return new List<EventVm>();

            //ToList for performance reason
            var filteredEventsWithResttrictedMarket = events.Where(eventVm => !eventVm.HasNonMultiBoostMarkets).ToList();

            if (filteredEventsWithResttrictedMarket == null || !filteredEventsWithResttrictedMarket.Any())
                return new List<EventVm>();

            // An event must pass both tests: no non multi boost market, then at least one market
            // eligible for multi boost; an event whose markets are all ineligible is dropped.
            var filteredEvents = filteredEventsWithResttrictedMarket
                .Where(eventVm => eventVm.Markets.Any(m => m.IsEligibleForMbb));

            return filteredEvents;
        }

        internal static IEnumerable<EventVm> FilterByCashOut(this IEnumerable<EventVm> events, bool? withCashOutOnly)
        {
            if (!withCashOutOnly.HasValue || !withCashOutOnly.Value)
                return events;

            return events.Where(e => HasCashOutMarkets(e));
        }

        internal static IEnumerable<EventVm> FilterByLiveStreaming(this IEnumerable<EventVm> events, bool? withLiveStreamingOnly)
        {
            if (!withLiveStreamingOnly.HasValue || !withLiveStreamingOnly.Value)
                return events;

            return events.Where(e => e.HasLiveStreaming);
        }

        /// <summary>
        /// The event itself must be available for cash out. A null Markets list then qualifies;
        /// otherwise at least one market must be available. E.g. markets [no, yes] pass, while [no,
        /// no] fail.
        /// </summary>
        private static bool HasCashOutMarkets(this EventVm eventVm)
        {
            return eventVm.IsAvailableForCashOut && (eventVm.Markets == null || eventVm.Markets.Any(m => m.IsAvailableForCashOut));
        }
    }

    public class LivesFilterProperties : IEventFilter
    {
        public List<int> SportIds { get; set; }

        public bool? Boost { get; set; }

        public bool? CashOut { get; set; }

        public bool? LiveStreaming { get; set; }

        /// <summary>
        /// Builds a reduced copy that drops sport ids and boost, and turns a set cash out or live
        /// streaming flag into false. IsEmptyOrNull treats false as inactive, so applying the copy
        /// filters nothing and only records which flags were present.
        /// </summary>
        public IEventFilter AsCacheFriendly()
        {
            var cacheFriendlyEventsFilterProperties = new LivesFilterProperties
            {
                SportIds = null,
                Boost = null,
                CashOut = CashOut.HasValue ? false : (bool?)null,
                LiveStreaming = LiveStreaming.HasValue ? false : (bool?)null
            };

            return cacheFriendlyEventsFilterProperties;
        }
    }

    public static class LivesFilterPropertiesExtensions
    {
        /// <summary>
        /// A filter is empty when it is null, or when it has no sport id and no flag set to true;
        /// e.g. CashOut false with an empty SportIds list is empty, while a single sport id makes
        /// it non-empty.
        /// </summary>
        public static bool IsEmptyOrNull(this LivesFilterProperties livesFilterProperties)
        {
            if (livesFilterProperties == null)
                return true;
            if (livesFilterProperties.SportIds != null && livesFilterProperties.SportIds.Any())
                return false;
            if (livesFilterProperties.Boost.HasValue && livesFilterProperties.Boost.Value)
                return false;
            if (livesFilterProperties.CashOut.HasValue && livesFilterProperties.CashOut.Value)
                return false;
            if (livesFilterProperties.LiveStreaming.HasValue && livesFilterProperties.LiveStreaming.Value)
                return false;

            return true;
        }
    }
}
