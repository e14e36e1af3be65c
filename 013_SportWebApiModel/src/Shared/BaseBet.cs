/*
 * Common bet fields: identity, live flag, two timestamps, reference, stake, odds, potential
 * winnings and ended-bet information. CashOutBet builds on these.
 */
using System;

namespace Sport.WebApi.Model.Shared
{
    public class BaseBet
    {
        public int Id { get; set; }
        public bool IsLive { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateUk { get; set; }
        public string Reference { get; set; }
        public decimal Stake { get; set; }
        public decimal Odds { get; set; }
        public decimal PotentialWinnings { get; set; }
        public EndedBetInfo EndedBetInfo { get; set; }
    }
}
