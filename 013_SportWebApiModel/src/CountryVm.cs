/*
 * A country's code, its name, a top element serialised as "top", and an open market count.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model
{
    public class CountryVm
    {
        public string Code {get; set;}

        public string Name { get; set; }

        [JsonProperty(PropertyName = "top")]
        public TopElementVm TopElement { get; set; }

        public int OpenMarketCountForSport { get; set; }
    }
}
