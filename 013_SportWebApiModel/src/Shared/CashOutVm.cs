using System.Collections.Generic;
using Newtonsoft.Json;
using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the web socket unique update format
    /// </summary>
    public class CashOutVm
    {
        /// <summary>
        /// Starts with empty collections so callers can add to them at once.
        /// </summary>
        public CashOutVm()
        {
            CashOutBets = new List<CashOutBet>();
            LiteScoreboards = new Dictionary<int, LiteScoreboardVm>();
            CashOutStates = new List<CashOutState>();
        }

        /// <summary>
        /// Gets or sets the cash out bets.
        /// </summary>
        /// <value>
        /// The cash out bets.
        /// </value>
        [JsonProperty("cb")]
        public List<CashOutBet> CashOutBets { get; set; }

        /// <summary>
        /// Gets or sets the lite scoreboards information.
        /// </summary>
        /// <value>
        /// The lite scoreboards.
        /// </value>
        [JsonProperty("ls")]
        public Dictionary<int, LiteScoreboardVm> LiteScoreboards { get; set; }

        /// <summary>
        /// Same key "cs" as on CashOutUpdateVm.
        /// </summary>
        [JsonProperty("cs")]
        public List<CashOutState> CashOutStates { get; set; }
    }
}
