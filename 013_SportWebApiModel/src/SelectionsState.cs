/*
 * Pairs a market id with its selections hash, written by data contract serializers as members M
 * and S.
 */
using System.Runtime.Serialization;

namespace Sport.WebApi.Model
{
    [DataContract]
    public class SelectionsState
    {
        [DataMember(Name = "M")]
        public int MarketId { get; set; }

        [DataMember(Name = "S", Order = 2, IsRequired = true)]
        public int SelectionsHash { get; set; }
    }
}
