/*
 * Adjusts the multiple-bet bonus: bonus amounts are truncated to two decimals, and a selection
 * counts as eligible only if multi-boost is enabled and, when the current bonus sets a positive
 * minimum, its odds are strictly above it. When the current bonus has
 * NotEligibleSelectionNullifiesAllBoost set, one selection failing that filter zeroes the bonus
 * winnings, hides the bonus information and puts a not-eligible warning on the snapshot. Every
 * check re-reads the current bonus and the slip's selections, so results follow the slip as it
 * changes.
 */
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;
using System;
using System.Linq;

namespace Sport.Apps.Core.Services
{
    internal class ItBettingSlipMultiBoostService : BettingSlipMultiBoostService
    {
        public ItBettingSlipMultiBoostService(ISportUserContext sportUserContext, IBettingSlipService bettingSlipService)
            : base(sportUserContext, bettingSlipService)
        {

        }

        public override decimal GetMultipleBonusWinnings(decimal multipleStake, out bool isLimited)
        {
            // Checked before the base calculation, so a nullified boost returns zero with
            // isLimited false whatever the base would report.
            if (ShouldNullifyBoost())
            {
                isLimited = false;
                return decimal.Zero;
            }

            var bonus = base.GetMultipleBonusWinnings(multipleStake, out isLimited);
            return RoundItalySpecific(bonus);

        }

        public override IAppSelectionBettingSlipVm[] GetEligibleSelections()
        {
            var currentBoost = RetrieveCurrentMultipleBetBonus();
            var filter = GetBonusEligibleSelectionsFilter(currentBoost);
            var selections = GetAllSelections().Where(filter).ToArray();

            return selections;
        }

        protected override decimal CalculateBonusAmount(decimal multipleStake, decimal bonusOdds, decimal multipleBonusPercentage)
        {
            // Stake times odds is truncated before the percentage is applied, then the result is
            // truncated again; e.g. stake 10, odds 3.456 and 5% give 34.56, then 1.728, returned
            // as 1.72.
            var validatedValue = RoundItalySpecific(multipleStake * bonusOdds);
            var standardCalculation = multipleBonusPercentage / 100 * validatedValue;
            return RoundItalySpecific(standardCalculation);
        }

        protected override bool GetMultipleBonusInformationVisibility(MultipleBonusShortInfo multipleBetBonus)
        {
            return false == ShouldNullifyBoost() && base.GetMultipleBonusInformationVisibility(multipleBetBonus);
        }

        internal override BettingSlipMultiBoostViewModel GetMultipleBoostSnapshot(decimal multipleStake)
        {
            var result = base.GetMultipleBoostSnapshot(multipleStake);
            var shouldNullifyBoost = ShouldNullifyBoost();

            if (!shouldNullifyBoost)
            {
                // Uses the empty key rather than keeping whatever the base snapshot holds.
                result.WarningTranslationKey = AppSportTranslationVm.Empty;
                return result;
            }

            result.WarningTranslationKey = new AppSportTranslationVm(SportMobileTranslationKeys.ItMultipleBonusEventNotEligible);
            return result;
        }

        private static decimal RoundItalySpecific(decimal value)
        {
            // Truncates toward zero instead of rounding: 12.349 becomes 12.34 and -1.239 becomes
            // -1.23.
            return Math.Truncate(value * 100) / 100;
        }

        private static Func<IAppSelectionBettingSlipVm, bool> GetBonusEligibleSelectionsFilter(MultipleBonusShortInfo bonus)
        {
            var filter = new Func<IAppSelectionBettingSlipVm, bool>(vm => vm.IsMultiBoostEnabled);

            // A missing bonus or a MinOdds of zero or less leaves the multi-boost flag as the only
            // condition; the odds comparison is strict, so odds equal to MinOdds are excluded.
            if (bonus != null && bonus.MinOdds > 0)
            {
                filter = new Func<IAppSelectionBettingSlipVm, bool>(vm => vm.IsMultiBoostEnabled && vm.Odds > bonus.MinOdds);
            }

            return filter;
        }

        private bool ShouldNullifyBoost()
        {
            var currentBoost = RetrieveCurrentMultipleBetBonus();

            if (currentBoost == null || false == currentBoost.NotEligibleSelectionNullifiesAllBoost)
            {
                return false;
            }

            var filter = GetBonusEligibleSelectionsFilter(currentBoost);
            // True as soon as any selection fails the filter; an empty slip never nullifies the
            // boost.
            var found = GetAllSelections().Any(s => false == filter(s));

            return found;
        }
    }
}
