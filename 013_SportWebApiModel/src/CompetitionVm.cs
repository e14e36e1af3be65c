/*
 * Competition view model: its id, name, sport, position, pre-live events and live summaries, a
 * desktop URL, and several flags serialised under short JSON keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    public class CompetitionVm
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public SportVm Sport { get; set; }

        public int Position { get; set; }

        public IEnumerable<EventVm> PreLiveEvents { get; set; }

        public IEnumerable<LiveResumeVm> LiveResumes { get; set; }

        /// <summary>
        /// IgnoreAndPopulate leaves out false values when writing. When reading, it fills in the
        /// default false for a missing key.
        /// </summary>
        [JsonProperty(PropertyName = "ho", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool HasOutright { get; set; }

        [JsonProperty(PropertyName = "iefb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool IsEligibleForMbb { get; set; }

        /// <summary>
        /// This has no DefaultValueHandling, so "iafc" is written even when it is false.
        /// </summary>
        [JsonProperty(PropertyName = "iafc")]
        public bool IsAvailableForCashOut { get; set; }

        [JsonProperty(PropertyName = "mbb", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool HasMultipleBoostMarkets { get; set; }

        [JsonProperty(PropertyName = "hoo", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool HasOnlyOutright { get; set; }

        public string RelativeDesktopUrl { get; set; }
    }
}
