/*
 * Reports a selection's current odds, handicap and status, with its boost and cash-out flags and
 * resources. Under default settings, the two boost flags are left out of the JSON when false,
 * while iafc is written even when false.
 */
using Newtonsoft.Json;


namespace Sport.WebApi.Model
{
    public class UpdatedCartSelection
    {
        public int Id { get; set; }
        public decimal Odds { get; set; }
        public decimal? Handicap { get; set; }
        public EnumSelectionStatus Status { get; set; }

        [JsonProperty(PropertyName = "iafm", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsAvailableForMbb { get; set; }

        [JsonProperty(PropertyName = "iefb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsEligibleForMbb { get; set; }

        [JsonProperty(PropertyName = "iafc")]
        public bool IsAvailableForCashOut { get; set; }
        public BetDetailSelectionResources Ressources { get; set; }
    }
}
