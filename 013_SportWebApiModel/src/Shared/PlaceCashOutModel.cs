/*
 * Carries a cash-out request; Newtonsoft.Json maps each property to the short key in its
 * JsonProperty attribute, so C# names can change freely but any key change alters the wire format.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Sport.WebApi.Model.Shared
{
	public class PlaceCashOutModel
	{
		[JsonProperty ("ca")]
		public decimal CashOutAmount { get; set; }

		[JsonProperty ("sa")]
		public decimal StakeAmountWithdrawn { get; set; }

		[JsonProperty ("t")]
		public bool IsTotalCashOut { get; set; }

		[JsonProperty ("i")]
		public int StakeId { get; set; }

		[JsonProperty ("l")]
		public bool IsLive { get; set; }

		[JsonProperty ("p")]
		public bool IsPreliveOnLive { get; set; }

		[JsonProperty ("ed")]
		public string EncryptedDate { get; set; }

		[JsonProperty ("s")]
		public List<CashOutState> States { get; set; }
	}
}
