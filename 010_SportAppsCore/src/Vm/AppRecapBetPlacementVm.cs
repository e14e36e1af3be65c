/*
 * Result of a bet placement: the placed stakes, the API error code, second-chance selections,
 * wagering-limit details and an allowed maximum stake. Outcome flags and totals are recomputed
 * from these on every read.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class AppRecapBetPlacementVm
    {
        public AppRecapBetPlacementVm()
        {
            StakesRecapStakeVms = new List<AppRecapStakeVm>();
            SecondChanceVms = new List<AppSelectionBettingSlipVmSecondChance>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so both lists exist before the error code
        /// is stored.
        /// </summary>
        public AppRecapBetPlacementVm(BetErrorCodeApi errorCodeApi) : this()
        {
            ErrorCodeApi = errorCodeApi;
        }

        public IList<AppRecapStakeVm> StakesRecapStakeVms { get; set; }

        public BetErrorCodeApi ErrorCodeApi { get; set; }

        /// <summary>
        /// At most one of Success, RedirectToLogin and RedirectToDeposit is true, since each
        /// compares ErrorCodeApi with a different value; other codes leave all three false.
        /// </summary>
        public bool Success => ErrorCodeApi == BetErrorCodeApi.Ok;

        public bool SecondChanceToDisplay => SecondChanceVms.Any();

        public bool RedirectToLogin => ErrorCodeApi == BetErrorCodeApi.WrongUser;

        public bool RedirectToDeposit => ErrorCodeApi == BetErrorCodeApi.UserBalanceTooLow;

        public decimal TotalStake => StakesRecapStakeVms.Sum(s => s.StakeAmount);

        public string NumberOfBets => StakesRecapStakeVms.Count().ToString();

        public decimal PotentialWinnings => StakesRecapStakeVms.Sum(s => s.PotentialWinnings);

        public IList<AppSelectionBettingSlipVmSecondChance> SecondChanceVms { get; set; }

        public AppWageringLimitErrorInfoVm AppWageringLimitErrorInfoVm { get; set; }

        public decimal AllowedMaxStake { get; set; }
    }
}
