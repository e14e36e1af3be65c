using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Selection for IT markets. IsLegame is serialized as "il".
    /// </summary>
    public class ItSelectionVm : SelectionVm, IItSelectionVm
    {
        [JsonProperty(PropertyName = "il")]
        public bool IsLegame { get; set; }

        /// <summary>
        /// PalID is ID displayed in the coupon (the 4 last digits)
        /// </summary>
        public long PalId { get; set; }

        /// <summary>
        /// ID of the underlying event (UnderlyingEventId)
        /// </summary>
        public int AvvId { get; set; }
    }
}
