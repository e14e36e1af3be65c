using System.Collections.Generic;
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the elements of a cash out bet that can be updated in WAPIs and implements ICashOutVariables
    /// IMPORTANT: To prevent serialized content size to grow, do not add "non-deserializable" fields, use this interface
    /// instead, and keep the strict minimum truly usefull fields over this interface definition.
    ///.IMPORTANT: THIS CLASS' fields MUST ALWAYS BE INTIALIZED TO NULL OR, IF NULL, NewtonSoft.Json will Serialize them to null!!!
    /// </summary>
    public class CashOutElementsUpdated : ICashOutVariables
    {
        /// <summary>
        /// Keys match those on CashOutBet so clients can merge an update into a bet. Keep them the
        /// same.
        /// </summary>
        [JsonProperty("p")]
        public bool IsPreliveOnLive { get; set; }

        [JsonProperty("s")]
        public bool IsSuspended { get; set; }

        /// <summary>
        /// Gets or sets value for the CashOutSuspendingReason
        /// </summary>
        [JsonProperty("csr")]
        public byte CashOutSuspendingReason { get; set; }

        /// <summary>
        /// Same key as on CashOutBet.
        /// </summary>
        [JsonProperty("fmra")]
        public bool IsFixedMarginRuleApplied { get; set; }

        [JsonProperty("pa")]
        public bool IsPartialCashoutAllowed { get; set; }

        /// <summary>
        /// Gets or sets the minimum Cash out price proposable to the end user, in the BET's currency
        /// </summary>
        [JsonProperty("mi")]
        public decimal MinimumCashOutable { get; set; }

        /// <summary>
        /// Gets or sets the maximum mPLC (mPrice) proposable to the end user, in the BET's currency
        /// </summary>
        [JsonProperty("ma")]
        public decimal MaximumCashOutable { get; set; }

        /// <summary>
        /// Only updates carry Stake and PotentialWinnings under these short keys; on the bet they
        /// come from BaseBet.
        /// </summary>
        [JsonProperty("st")]
        public decimal Stake { get; set; }

        [JsonProperty("pw")]
        public decimal PotentialWinnings { get; set; }

        /// <summary>
        /// Key "d" matches CashOutBet.HasDonePartialCashout.
        /// </summary>
        [JsonProperty("d")]
        public bool HasDonePartialCashout { get; set; }

		/// <summary>
		/// Null unless set, and serialized as null.
		/// </summary>
		[JsonProperty("ubd")]
		public List<BetDetailsUpdated> UpdatedBetDetails { get; set; }
    }
}
