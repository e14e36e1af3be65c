/*
 * One selection line of a bet: its odds, started state, labels, event date, streaming flag and
 * ended-result info.
 */
using Newtonsoft.Json;
using System;

namespace Sport.WebApi.Model
{
    public class BetDetail
    {
        public decimal Odds { get; set; }
        public virtual bool MatchHasBeenStarted { get; set; } 

        public BetDetailSelectionResources SelectionResources { get; set; }

        /// <summary>
        /// Serialised under the short keys "d" and "hls" instead of the property names.
        /// </summary>
        [JsonProperty(PropertyName = "d")]
        public DateTime EventDate { get; set; }

        [JsonProperty(PropertyName = "hls")]
        public bool HasLiveStreaming { get; set; }

        public EndedBetDetailInfo EndedBetDetailInfo { get; set; }
    }
}
