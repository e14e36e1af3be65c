/*
 * Per-detail bet update that reuses the short keys i, ppl, pmi and mst found on CashOutBetDetails.
 * Here, though, i holds ChoiceId rather than MatchId.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    public class BetDetailsUpdated
    {
        [JsonProperty("i")]
        public int ChoiceId { get; set; }

        [JsonProperty("ppl")]
        public bool IsPrelivePlayingLive { get; set; }

        [JsonProperty("pmi")]
        public int PreLivePlayingLiveMatchId { get; set; }

        [JsonProperty("mst")]
        public bool MatchHasBeenStarted { get; set; }

        [JsonProperty("eb")]
        public EndedBetDetailInfo EndedBetDetailInfo { get; set; }
    }
}
