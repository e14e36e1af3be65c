using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the price change state the front office has to make accessible to be able to price changes
    /// IMPORTANT: do not add "non-deserializable" fields!
    /// </summary>
    public class CashOutCheckResult
    {
        /// <summary>
        /// Short JSON keys; renaming them changes the contract with clients.
        /// </summary>
        [JsonProperty("d")]
        public int Delay { get; set; }

        [JsonProperty("ed")]
        public string EncryptedDate { get; set; }
    }
}
