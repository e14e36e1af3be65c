/*
 * Adds a pairwise LegameError rule to multiple-bet validation and truncates potential winnings to
 * two decimals. If the base validation already reports a reason together with invalid selections,
 * that result is returned unchanged. Otherwise every pair of slip selections is compared. A pair
 * is invalid when both selections implement IItAppSelectionBettingSlipVm, they are not both
 * flagged IsLegame, and they have different nonzero PalId values. Both selections of such a pair
 * are marked with LegameError, which is also the only reason listed for an overlay.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class ItBettingSlipMultiService : BettingSlipMultiService
    {
        protected override int RoundFraction { get { return 4; } }

        protected override AppBettingSlipMultipleValidityVm.InvalidityReasonEnum[] InvalidityReasonsWithOverlay
        {
            get
            {
                return new[]
                {
                    AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.LegameError,
                };
            }
        }

        public ItBettingSlipMultiService(
            // ReSharper disable once SuggestBaseTypeForParameter - IoC
            ItBettingSlipService bettingSlipService,
            IBettingSlipConfigurationService bettingSlipConfigurationService,
            ISportOddsService sportOddsService)
            : base(bettingSlipService, bettingSlipConfigurationService, sportOddsService)
        {
        }

        internal override List<IAppSelectionBettingSlipVm> GetInvalidForMultipleSelectionsWithTheReason(out AppBettingSlipMultipleValidityVm.InvalidityReasonEnum invalidityReason)
        {
            var vms = base.GetInvalidForMultipleSelectionsWithTheReason(out invalidityReason);

            // Both conditions are needed for the early return; a reason with no selections, or
            // selections with no reason, still go through the pair check below, which can replace
            // the reason with LegameError.
            if (invalidityReason != AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.None
                && vms.Count > 0)
            {
                return vms;
            }

            var aul = _bettingSlipService.GetSelections().ToList();
            // Compares each unordered pair once because j starts after i, so three selections give
            // the pairs (0,1), (0,2) and (1,2); a slip with fewer than two selections skips the
            // loop.
            for (var i = 0; i < aul.Count - 1; i++)
            {
                for (var j = i + 1; j < aul.Count; j++)
                {
                    if (false == AreSelectionsWithLegameError(aul[i], aul[j]))
                    {
                        continue;
                    }

                    invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.LegameError;

                    // Added to the list returned by the base call, so selections the base flagged
                    // stay in it.
                    AddInvalidSelection(vms, aul[i]);
                    AddInvalidSelection(vms, aul[j]);
                }
            }

            return vms;
        }

        protected override decimal CalculatePotentialWinnings(bool taxed)
        {
            var potentialWinnings = base.CalculatePotentialWinnings(taxed);

            // Truncates toward zero, so 25.678 becomes 25.67 rather than 25.68.
            return System.Math.Truncate(potentialWinnings * 100) / 100;
        }

        private static void AddInvalidSelection(ICollection<IAppSelectionBettingSlipVm> invalidSelections, IAppSelectionBettingSlipVm selection)
        {
            // A selection that conflicts with several others would otherwise be added once per
            // failing pair.
            if (invalidSelections.Contains(selection))
            {
                return;
            }

            invalidSelections.Add(selection);
        }

        private static bool AreSelectionsWithLegameError(IAppSelectionBettingSlipVm selection, IAppSelectionBettingSlipVm otherSelection)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            var itSelection = selection as IItAppSelectionBettingSlipVm;
            // ReSharper disable once SuspiciousTypeConversion.Global
            var itOtherSelection = otherSelection as IItAppSelectionBettingSlipVm;

            // Selections that do not implement IItAppSelectionBettingSlipVm never conflict, and
            // neither do two selections that are both flagged IsLegame.
            if (AreSelectionWithoutSpecificData(itSelection, itOtherSelection) || AreSelectionsWithLegameFlag(itSelection, itOtherSelection))
                return false;

            return AreSelectionsWithDifferentPalIds(itSelection, itOtherSelection);
        }

        private static bool AreSelectionsWithDifferentPalIds(IItAppSelectionBettingSlipVm itSelection, IItAppSelectionBettingSlipVm itOtherSelection)
        {
            // A PalId of zero never triggers the error; e.g. 5 and 7 conflict, while 5 and 0, or 5
            // and 5, do not.
            return itSelection.PalId != 0
                   && itOtherSelection.PalId != 0
                   && itSelection.PalId != itOtherSelection.PalId;
        }

        private static bool AreSelectionsWithLegameFlag(IItAppSelectionBettingSlipVm itSelection, IItAppSelectionBettingSlipVm itOtherSelection)
        {
            return itSelection.IsLegame && itOtherSelection.IsLegame;
        }

        private static bool AreSelectionWithoutSpecificData(IItAppSelectionBettingSlipVm itSelection, IItAppSelectionBettingSlipVm itOtherSelection)
        {
            return itSelection == null || itOtherSelection == null;
        }
    }
}
