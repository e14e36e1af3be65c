/*
 * Outcome of a finished bet: the end date, the winnings, and a result derived from the winnings.
 */
using System;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class EndedBetInfo
    {
        /// <summary>
        /// Date of end of the bet
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Any positive Winnings gives Win: 12.5 gives Win, while 0 or a negative value gives Lose.
        /// </summary>
        public BetResult Result { get { return Winnings > 0 ? BetResult.Win : BetResult.Lose; } }

        public decimal Winnings { get; set; }

        [Obsolete("Use BonusPercent in Bet instead")]
        public decimal BonusPercent { get; set; }

        [Obsolete("Use BonusAmount in Bet instead")]
        public decimal BonusAmount { get; set; }
    }
}
