using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Reply to a cash-out request, with any updates that come with it.
    /// </summary>
    public class CashOutResultVm
    {
        /// <summary>
        /// Gets or sets the CashOut check result
        /// </summary>
        [JsonProperty("r")]
        public CashOutResult Result { get; set; }

        /// <summary>
        /// Gets or sets the updates.
        /// </summary>
        [JsonProperty("u")]
        public CashOutUpdateVm CashOutUpdateVm { get; set; }

        /// <summary>
        /// Gets or sets the detailed result (if failure code is really not handled by the front-end)
        /// </summary>
        [JsonProperty("dr")]
        public int DetailedResult { get; set; }
    }
}
