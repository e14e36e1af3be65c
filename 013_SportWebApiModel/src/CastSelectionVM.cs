/*
 * Extends the base selection with three integer ids, each written under a short JSON name and left
 * out of the output while it holds zero.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    public class CastSelectionVm : SelectionVm
    {
        /// <summary>
        /// On reading, IgnoreAndPopulate also fills the default when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "castSelId", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public int CastSelectionId { get; set; }

        [JsonProperty(PropertyName = "firstSubSelId", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public int FirstSelectionId { get; set; }

        [JsonProperty(PropertyName = "secondSubSelId", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public int SecondSelectionId { get; set; }
    }
}
