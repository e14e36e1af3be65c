/*
 * Wraps an ItBet, serialized under the JSON key stake.
 */
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
	public class ItStakeVm
	{
		[JsonProperty("stake")]
		public ItBet Bet { get; set; }
	}
}
