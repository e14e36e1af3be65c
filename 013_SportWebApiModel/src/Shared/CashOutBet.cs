using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents a single cash out data that can be serialized
    /// Do not add any extra fields
    /// .IMPORTANT: THIS CLASS' fields MUST ALWAYS BE INTIALIZED TO NULL OR, IF NULL, NewtonSoft.Json will Serialize them to null!!!
    /// </summary>
    public class CashOutBet : BaseBet, ICashOutVariables
    {
        /// <summary>
        /// Backing field for <see cref="Details"/>
        /// </summary>
        protected IEnumerable<CashOutBetDetails> details;

        /// <summary>
        /// Constructor
        /// </summary>
        public CashOutBet()
        {
            // Starts empty, never null; the Details setter keeps it that way.
            details = new List<CashOutBetDetails>();
        }

        #region Implementing ICashOutVariables you can fill them in the front end

        /// <summary>
        /// The short keys below are shared with CashOutElementsUpdated so updates line up. Keep the
        /// two sets the same.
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

        [JsonProperty("fmra")]
        public bool IsFixedMarginRuleApplied { get; set; }

        /// <summary>
        /// Gets or sets the max mPLC (mPrice) proposable to the end user, using CurrentOdds calculation method,
        /// in the BET's currency
        /// </summary>
        [JsonProperty("cco")]
        public decimal MaxCashOutCurrentOdds { get; set; }

        [JsonProperty("pa")]
        public bool IsPartialCashoutAllowed { get; set; }

        /// <summary>
        /// Gets or sets the minimum Cash out price proposable to the end user, in the BET's currency
        /// (=mPrice or CashOutPrice)
        /// </summary>
        [JsonProperty("mi")]
        public decimal MinimumCashOutable { get; set; }

        /// <summary>
        /// Gets or sets the maximum mPLC (mPrice) proposable to the end user, in the BET's currency
        /// </summary>
        [JsonProperty("ma")]
        public decimal MaximumCashOutable { get; set; }

        [JsonProperty("d")]
        public bool HasDonePartialCashout { get; set; }

        #endregion

        /// <summary>
        /// Key "c" is only on the bet, not on updates.
        /// </summary>
        [JsonProperty("c")]
        public bool IsCashBack { get; set; }

        /// <summary>
        /// Key "de". If the JSON holds null here, deserializing throws because of the check below.
        /// </summary>
        [JsonProperty("de")]
        public IEnumerable<CashOutBetDetails> Details
        {
            get { return details; }
            set
            {
                // Null is refused so readers can always enumerate Details.
                if (value == null) throw new ArgumentNullException("value");
                details = value;
            }
        }
    }
}
