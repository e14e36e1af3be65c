using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Promotion shown in context. JSON names are short keys that must match the server.
    /// </summary>
    public class ContextualizedPromotion
    {
        [JsonProperty(PropertyName = "i")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "dsc")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "ttl")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "iu")]
        public string IconUrl { get; set; }

        /// <summary>
        /// Code that refers to the content definition page associated to this promotion
        /// </summary>
        [JsonProperty(PropertyName = "cpc")]
        public string ContentPageCode { get; set; }
    }
}
