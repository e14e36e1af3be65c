/*
 * Base recap entry; its JsonConverter attribute makes deserialization choose the subclass.
 */
using Sport.Common.Json;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth.Recap
{
    [JsonConverter(typeof(RecapItemJsonConverter))]
    public class RecapItem
    {
        public string ItemType { get; set; }
    }
}
