/*
 * Describes a pre-live event for the Web API: its identifiers, live and open flags, name and date,
 * its competition, market categories and markets, plus cash-out, boost and promotion data.
 * HasNonMultiBoostMarkets is not stored. It is computed from Markets on every read, so it follows
 * whatever Markets holds at serialization time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// PreLive Event view model
    /// </summary>
    public class EventVm
    {
        public int Id { get; set; }
        /// <summary>
        /// A public field rather than a property; Json.NET still serializes public fields by
        /// default.
        /// </summary>
        public int? MatchId;
        public int? PreliveId { get; set; }

        [Obsolete("in v2, we prefer to use UnifiedEvent.LiveData.LiveId")]
        public int? LiveEventId { get; set; }

        public bool HasLive { get; set; }
        public bool IsLive { get; set; }
        public bool IsOpen { get; set; }
        public bool HasLiveStreaming { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }

        public CompetitionVm Competition { get; set; }
        public IEnumerable<MarketTypeCategoryVm> MarketTypeCategories { get; set; }
        /// <summary>
        /// When null, nombb reads true. An empty list makes it false because Any finds nothing. For
        /// example, two markets that are both eligible for Mbb also give false, and one ineligible
        /// market gives true.
        /// </summary>
        public IEnumerable<MarketVm> Markets { get; set; }

        [JsonProperty(PropertyName = "iafc")]
        public bool IsAvailableForCashOut { get; set; }

        /// <summary>
        /// has at least one Market eligible for Mbb (either IsEligibleForMbb or IsAvailableForMbb)
        /// </summary>
        [JsonProperty(PropertyName = "mbb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool HasMultipleBoostMarkets { get; set; }

        /// <summary>
        /// has at least one Market that IsNOTEligibleForMbb
        /// </summary>
        [JsonProperty(PropertyName = "nombb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool HasNonMultiBoostMarkets => Markets == null ? true : Markets.Any(m => !m.IsEligibleForMbb);

        public string RelativeDesktopUrl { get; set; }

        /// <summary>
        /// Left out of the JSON when null instead of being written as null.
        /// </summary>
        [JsonProperty(PropertyName = "ctxptn", NullValueHandling = NullValueHandling.Ignore)]
        public ContextualizedPromotion ContextualizedPromotion { get; set; }
    }
}
