/*
 * Describes a selection with its stake, odds, handicap, boost flags and cast selection id. Every
 * stake assigned passes through CartStakeHelper.AdjustStake, so the stored value is the adjusted
 * one rather than the raw input.
 */
using Newtonsoft.Json;
using Sport.Common.Extensions;

namespace Sport.WebApi.Model
{
    public class SelectionInBs
    {
        public int Id { get; set; }

        /// <summary>
        /// A private auto-property, which Json.NET ignores by default. Only Stake is serialized,
        /// and values read from JSON also go through the adjustment.
        /// </summary>
        private decimal _stake { get; set;}

        public decimal Stake
        {
            get
            {
                return _stake;
            }
            set
            {
                _stake = CartStakeHelper.AdjustStake(value);
            }
        }

        public decimal Odds { get; set; }
        public decimal? Handicap { get; set; }

        [JsonProperty(PropertyName = "iefb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsEligibleForMbb { get; set; }

        [JsonProperty(PropertyName = "iafm", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsAvailableForMbb { get; set; }

        public int CastSelectionId { get; set; }
    }
}
