using System;
using System.Collections.Generic;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// A Bet with accessors
    /// </summary>
    public class Bet : BaseBet
    {
        protected IEnumerable<BetDetail> details;

        /// <summary>
        /// Details and CashOut start non-null so readers need no null checks.
        /// </summary>
        public Bet()
        {
            details = new List<BetDetail>();
            CashOut = new BetCashOut();
        }

        /// <summary>
        /// CashOut object, it contains all data about ongoing cash out for this bet
        /// </summary>
        public BetCashOut CashOut { get; set; }

        /// <summary>
        /// The current Bonus percent of the bet
        /// </summary>
        public decimal BonusPercent { get; set; }

        /// <summary>
        /// The current Bonus amount of the bet
        /// </summary>
        public decimal BonusAmount { get; set; }

        public bool IsBonusAmountLimited { get; set; }

        public TaxOnWinningResult TaxContext { get; set; }

        public bool IsCashOutAvailable { get; set; }

        public BetSystem System { get; set; }

        /// <summary>
        /// Never null. Setting null throws, so an empty list must be used for "no details".
        /// </summary>
        public IEnumerable<BetDetail> Details
        {
            get
            {
                return details;
            }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                details = value; 
            }
        }
    }
}
