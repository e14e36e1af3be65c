/*
 * Models one betting market: its selections, categories, layout, reasons to bet and suspension,
 * outright, boost and cash-out flags, mostly under short JSON names. The extension method reduces
 * the reasons to bet and the selections to one integer, so two states of a market can be compared
 * by a single number.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    public class MarketVm
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<ISelectionVm> Selections { get; set; }
        public IEnumerable<string> Categories { get; set; }

        /// <summary>
        /// Uses the same "mtc" JSON name as SelectionVm.MarketTypeCode.
        /// </summary>
        [JsonProperty(PropertyName = "mtc")]
        public string marketTypeCode { get; set; }

        /// <summary>
        /// Position compared to all the markets in the event
        /// </summary>
        public short Position { get; set; }

        [JsonProperty(PropertyName = "mtl")]
        public MarketTypeLayout MarketTypeLayout { get; set; }
        public IEnumerable<string> ReasonsToBet { get; set; }

        /// <summary>
        /// Is Market Suspended
        /// </summary>
        [JsonProperty(PropertyName = "is", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsSuspended { get; set; }

        /// <summary>
        /// if the Market is an AntePost
        /// </summary>
        [JsonProperty(PropertyName = "io", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsOutright { get; set; }

        [JsonProperty(PropertyName = "iafm", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsAvailableForMbb { get; set; }

        [JsonProperty(PropertyName = "iefb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsEligibleForMbb { get; set; }

        [JsonProperty(PropertyName = "iafc")]
        public bool IsAvailableForCashOut { get; set; }

        /// <summary>
        /// Omitted from the JSON when zero.
        /// </summary>
        [JsonProperty(PropertyName = "nm", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public int MarketsCountDisplay { get; set; }
    }

    public static class MarketVmExtensions
    {
        public static int GetSelectionsHashCode(this MarketVm marketVm)
        {
            // Returns -1 when Selections is null. Otherwise ReasonsToBet must also be non-null,
            // and when both are empty the result is 0. Each list is folded with * before ^, so
            // every step is (total * factor) ^ hash. For example, reason hashes 5 then 2 give
            // (0*13)^5 = 5, then (5*13)^2 = 67. Overflow wraps unless checked arithmetic is on.
            // The two folds are then xor-ed together. For SelectionVm items, the selection hashes
            // come from SelectionVm.GetHashCode.
            return marketVm.Selections == null
                ? -1
                : marketVm.ReasonsToBet.Aggregate(0, (totalHashCode, rtb) => totalHashCode * 13 ^ rtb.GetHashCode()) ^ marketVm.Selections.Aggregate(0, (totalHashCode, sel) => totalHashCode * 37 ^ sel.GetHashCode());
        }
    }

}
