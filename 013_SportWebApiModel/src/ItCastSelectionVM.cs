using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Cast selection for IT markets.
    /// </summary>
    public class ItCastSelectionVm : SelectionVm, IItSelectionVm
    {
        /// <summary>
        /// Used in IT markets to define a cast of legame
        /// </summary>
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
