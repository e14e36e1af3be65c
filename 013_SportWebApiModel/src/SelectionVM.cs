/*
 * Base selection view model: id, name, 1X2 label, odds, grid line and column, handicap, keys and
 * boost, cash-out and single-only flags, mostly under short JSON names. GetHashCode folds the
 * displayed state into one integer, so a change in odds, handicap, flags or grid position usually
 * changes the hash.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    public class SelectionVm : ISelectionVm
    {
        public int Id { get; set; }
        public string Name { get; set; }

        [JsonProperty(PropertyName = "lx", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public string Label1X2 { get; set; }

        public decimal Odds { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }

        [JsonProperty(PropertyName = "iso", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsSingleOnly { get; set; }

        [JsonProperty(PropertyName = "ihd", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsHandicapDisplay { get; set; }

        public Keys Keys { get; set; }
        public decimal? Handicap { get; set; }

        [JsonProperty(PropertyName = "iafm", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsAvailableForMbb { get; set; }

        [JsonProperty(PropertyName = "iefb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsEligibleForMbb { get; set; }

        [JsonProperty(PropertyName = "iafc")]
        public bool IsAvailableForCashOut { get; set; }

        [JsonProperty(PropertyName = "mtc")]
        public string MarketTypeCode { get; set; }

        public override int GetHashCode()
        {
            return Id
                   ^ Odds.GetHashCode() * 11
                   ^ Handicap.GetHashCode() * 23
                   ^ ((IsAvailableForCashOut ? 10000000 : 0)
                      + (IsAvailableForMbb ? 1000000 : 0)
                      + (IsEligibleForMbb ? 100000 : 0)
                      + (IsSingleOnly ? 1 : 0) * 10000
                      + Line * 100 + Column)
                   * 31;
        }
    }
}
