/*
 * Recap of one placed stake: its selections, amount, odds, potential winnings, stake type, system
 * name and bonus details. The constructor starts it with an empty selection list.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppRecapStakeVm
    {
        public AppRecapStakeVm()
        {
            SelectionBettingSlipVms = new List<IAppSelectionBettingSlipVm>();
        }

        public IList<IAppSelectionBettingSlipVm> SelectionBettingSlipVms { get; set; }

        public decimal PotentialWinnings { get; set; }

        public decimal StakeAmount { get; set; }

        public decimal StakeOdds { get; set; }

        public AppRecapStakeVmType StakeType { get; set; }

        public string SystemName { get; set; }

        /// <summary>
        /// HasBonus depends only on BonusAmount being above zero, not on BonusPercentage.
        /// </summary>
        public bool HasBonus => BonusAmount > 0;

        public decimal BonusAmount { get; set; }

        public decimal BonusPercentage { get; set; }

        public bool IsBonusAmountLimited { get; set; }
    }
}
