/*
 * Computes the multiple-bet boost shown on the betting slip from the user context's
 * MultipleBetBonus and the slip's multi-boost-enabled selections. GetMultipleBoostSnapshot
 * combines the current bonus amount, the percentage for the eligible count and the next percentage
 * tier. It logs any exception and returns whatever was filled by then. Virtual members let
 * subclasses change eligibility, visibility and the amount formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
	public class BettingSlipMultiBoostService
    {
        protected readonly ISportUserContext SportUserContext;

        private readonly IBettingSlipService _bettingSlipService;

        public BettingSlipMultiBoostService(ISportUserContext sportUserContext, IBettingSlipService bettingSlipService)
        {
            SportUserContext = sportUserContext;
            _bettingSlipService = bettingSlipService;
        }

        internal virtual BettingSlipMultiBoostViewModel GetMultipleBoostSnapshot(decimal multipleStake)
        {
            var vm = new BettingSlipMultiBoostViewModel();

            try
            {
                var currentMultipleBetBonus = SportUserContext.MultipleBetBonus;
                // With no bonus configured the snapshot stays empty, with default Id, Amount and
                // percentages.
                if (currentMultipleBetBonus == null) return vm;

                vm.Id = currentMultipleBetBonus.MultipleBoostId;
                vm.Amount = GetMultipleBonusWinnings(multipleStake, out var isLimited);
                vm.IsLimited = isLimited;

                vm.NumberEligibleSelections = GetEligibleSelections().Length;
                vm.Percentage = GetMultipleBonusPercentage(vm.NumberEligibleSelections);

                vm.NextBonusNumberSelections = GetNbSelectionsToNextBonus(vm.NumberEligibleSelections);
                // A next-tier count of -1 is looked up like any other count, so a key missing from
                // Percentages gives 0.
                vm.NextBonusPercentage = GetMultipleBonusPercentage(vm.NextBonusNumberSelections);

                vm.IsVisible = GetMultipleBonusInformationVisibility(currentMultipleBetBonus);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, false);
            }

            return vm;
        }

        protected virtual bool GetMultipleBonusInformationVisibility(Sport.WebApi.Model.MultipleBonusShortInfo multipleBetBonus)
        {
            // The base version always shows the bonus information.
            return true;
        }

        private decimal GetMultipleBonusPercentage(int numberSelections)
        {
            var multipleBonus = RetrieveCurrentMultipleBetBonus();
            if (multipleBonus == null) return 0;

            // A missing table or a count with no entry gives 0, not an error.
            return multipleBonus.Percentages != null && multipleBonus.Percentages.TryGetValue(numberSelections, out var val) ?  val : 0;
        }

        /// <summary>
        /// Returns -1 when there is no bonus, when the current count has no entry in Percentages,
        /// or when no higher percentage exists up to MaxNbSelection. Below MinNbSelection it
        /// returns MinNbSelection. Example: Percentages {3:5, 4:5, 5:10}, Max 5, count 3: 4 is
        /// skipped (5 is not above 5) and 5 is returned.
        /// </summary>
        private int GetNbSelectionsToNextBonus(int numberEligibleSelections)
        {
            if (SportUserContext?.MultipleBetBonus == null) return -1;
            if (numberEligibleSelections < SportUserContext.MultipleBetBonus.MinNbSelection) return SportUserContext.MultipleBetBonus.MinNbSelection;

            if (SportUserContext.MultipleBetBonus.Percentages != null)
            {
                if (!SportUserContext.MultipleBetBonus.Percentages.TryGetValue(numberEligibleSelections, out var currPerc)) return -1;
                while (numberEligibleSelections < SportUserContext.MultipleBetBonus.MaxNbSelection)
                {
                    numberEligibleSelections++;
                    if (SportUserContext.MultipleBetBonus.Percentages.TryGetValue(numberEligibleSelections, out var nextPerc))
                    {
                        if (nextPerc > currPerc) return numberEligibleSelections;
                    }
                }
            }

            return -1;
        }
        
        public virtual IAppSelectionBettingSlipVm[] GetEligibleSelections()
        {
            var eligibleSelections = GetAllSelections();
            return eligibleSelections.Where(s => s.IsMultiBoostEnabled).ToArray();
        }

        protected IEnumerable<IAppSelectionBettingSlipVm> GetAllSelections()
        {
            return _bettingSlipService.GetSelections();
        }
        
        #region Computation Helpers

        public virtual decimal GetMultipleBonusWinnings(decimal multipleStake, out bool isLimited)
        {
            isLimited = false;

            var multipleBonus = RetrieveCurrentMultipleBetBonus();
            if (multipleBonus == null) return 0;

            #region amount
            var selections = GetEligibleSelections();
            // Only the count used to choose the percentage is capped at MaxNbSelection; the odds
            // product below multiplies every eligible selection.
            var nbEligibleSelections = Math.Min(multipleBonus.MaxNbSelection, selections.Length);
            if (nbEligibleSelections < multipleBonus.MinNbSelection) return 0m;

            var amount = selections.Aggregate(1m, (current, s) => current * s.Odds);
            // When the bonus is not on gross winnings, 1 is taken off the combined odds so the
            // bonus applies to net profit.
            if (!multipleBonus.IsGrossWinnings)
                amount -= 1;

            var bonusPercentage = GetMultipleBonusPercentage(nbEligibleSelections);
            var bonusAmount = CalculateBonusAmount(multipleStake, amount, bonusPercentage);
            // A MaxBoostAmount of zero or less means no cap. Example: odds 2.0, 1.5 and 1.2 give
            // 3.6, or 2.6 net; at 10% on a stake of 10 the bonus is 2.6, and a cap of 2 gives 2
            // with isLimited set.
            if (multipleBonus.MaxBoostAmount > 0 && bonusAmount > multipleBonus.MaxBoostAmount)
            {
                bonusAmount = multipleBonus.MaxBoostAmount;
                isLimited = true;
            }

            return bonusAmount;
            #endregion
        }

        /// <summary>
        /// The percentage is a whole number (10 means 10%). Odds are rounded to two decimals first,
        /// with Math.Round's default to-even midpoint rule for decimals, so 2.605 becomes 2.60.
        /// </summary>
        protected virtual decimal CalculateBonusAmount(decimal multipleStake, decimal bonusOdds, decimal multipleBonusPercentage)
        {
            bonusOdds = Math.Round(bonusOdds, 2);
            var bonusAmount = (multipleBonusPercentage/100)*bonusOdds*multipleStake;
            return bonusAmount;
        }

        protected Sport.WebApi.Model.MultipleBonusShortInfo RetrieveCurrentMultipleBetBonus()
        {
            return SportUserContext.MultipleBetBonus;
        }

        #endregion
	}
}
