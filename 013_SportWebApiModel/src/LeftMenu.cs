using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Data for the side menu. Stake amounts are integer cents, not decimal euros.
    /// </summary>
    public class LeftMenu
    {
        /// <summary>
        /// List of TopCompetitions
        /// </summary>
        public IEnumerable<TopCompetitionItemVm> TopCompetitions { get; set; }

        /// <summary>
        /// List of favorites by Id and Name
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> Favorites { get; set; }

        /// <summary>
        /// in cents of Euro
        /// </summary>
        public int OngoingStake { get; set; }

        /// <summary>
        /// A count of stakes, not an amount.
        /// </summary>
        public int EndedStakesSinceLastVisitCount { get; set; }

        /// <summary>
        /// Returns true if CashOut is enabled in content
        /// </summary>
        public bool IsCashoutEnabled { get; set; }

        /// <summary>
        /// Returns the number of bets elligible for cashout
        /// </summary>
        public int NumberOfBetsEligibleForCashout { get; set; }
    }
}
