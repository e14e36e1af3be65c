using System.Collections.Generic;
using Newtonsoft.Json;
using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the web socket unique update format
    /// </summary>
    public class CashOutUpdateVm
    {
        /// <summary>
        /// Gets or sets the new cash out bets.
        /// </summary>
        [JsonProperty("ncb")]
        public List<CashOutBet> NewCashOutBets { get; set; }

        /// <summary>
        /// Gets or sets the updated cash out bets.
        /// </summary>
        [JsonProperty("ucb")]
        public Dictionary<int, CashOutElementsUpdated> UpdatedCashOutBets { get; set; }

		/// <summary>
		/// Gets or sets the updated lite scoreboards.
		/// </summary>
		[JsonProperty("uls")]
		public Dictionary<int, LiteScoreboardVm> UpdatedLiteScoreboards { get; set; }

        /// <summary>
        /// Lists are created in the constructor, so a fresh update holds empty collections rather
        /// than nulls.
        /// </summary>
        [JsonProperty("cs")]
        public List<CashOutState> CashOutStates { get; set; }

        /// <summary>
        /// Each collection starts empty, so callers can add to them without a null check.
        /// </summary>
        public CashOutUpdateVm()
        {
            NewCashOutBets = new List<CashOutBet>();
            UpdatedCashOutBets = new Dictionary<int, CashOutElementsUpdated>();
			UpdatedLiteScoreboards = new Dictionary<int, LiteScoreboardVm>();
            CashOutStates = new List<CashOutState>();
        }
    }
}
