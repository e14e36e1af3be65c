using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the cash out details for CashOut check purpose.
    /// Do not add extra fields
    /// </summary>
    public class CashOutBetDetails : BetDetail
    {
        /// <summary>
        /// Short JSON names keep the payload small. Renaming any of them breaks clients that read
        /// the old name.
        /// </summary>
        [JsonProperty("i")]
        public int MatchId { get; set; }

        [JsonProperty("mst")]
        public override bool MatchHasBeenStarted { get; set; }

        /// <summary>
        /// Left out of the JSON, so clients never see the raw status.
        /// </summary>
        [JsonIgnore]
        public byte MatchStatus { get; set; }

        [JsonProperty("ppl")]
        public bool IsPrelivePlayingLive { get; set; }

        [JsonProperty("pmi")]
        public int PreLivePlayingLiveMatchId { get; set; }

        [JsonProperty("er")]
        public CashOutBetDetailEventResources EventResources { get; set; }
    }
}
