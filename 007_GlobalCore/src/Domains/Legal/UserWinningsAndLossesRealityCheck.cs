/*
 * Holds winnings and losses together with the last movement id they cover.
 */
namespace Global.Core.Domains.Legal
{
	public class UserWinningsAndLossesRealityCheck
	{
		public double Winnings { get; set; }
		public double Losses { get; set; }
		public long LastMvtId { get; set; }
	}
}
