/*
 * Pairs a stake id with a hash value, serialized under the keys i and h.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
	public class CashOutState
	{
		[JsonProperty("i")]
		public int StakeId { get; set; }

		[JsonProperty("h")]
		public int CashOutStakeHash { get; set; }
	}
}
