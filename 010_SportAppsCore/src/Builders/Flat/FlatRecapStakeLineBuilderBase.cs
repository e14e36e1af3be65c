/*
 * Turns a bet placement recap into a flat, ordered list of typed display lines that it appends to
 * a collection the caller supplies. The confirmation block comes first, then the second chance
 * block. Each block adds nothing when its source list is empty. Lines are created through the
 * generic new() constraint. Subclasses can extend the output through two virtual hooks: extra
 * header details, and the per-selection confirmation line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Builders.Flat
{
    public abstract class FlatRecapStakeLineBuilderBase<
        TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> : IFlatRecapStakeLineBuilderBase<TAppFlatRecapStakeLine, TAppRecapBetPlacementVm>
    where TAppFlatRecapStakeLine : AppFlatRecapStakeLine, new()
    where TAppRecapBetPlacementVm : AppRecapBetPlacementVm
    {
        public void BuildFlatStakesRecap(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap,
            TAppRecapBetPlacementVm recap)
        {
            // The order of these two calls is the display order. The target collection is not
            // cleared, so lines are added after whatever it already holds.
            BuildConfirmationPart(flatStakesRecap, recap);
            BuildSecondChancePart(flatStakesRecap, recap);
        }

        private void BuildSecondChancePart(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap, TAppRecapBetPlacementVm recap)
        {
            IList<AppSelectionBettingSlipVmSecondChance> slipVms = recap.SecondChanceVms;
            if (slipVms.Any())
            {
                // The title is shown only on the first second chance header that is emitted. If
                // there are no updated selections, the suspended group carries it instead.
                var showTitle = true;

                var changedSelections = slipVms.Where(sc => sc.SomethingUpdated).ToList();
                if (changedSelections.Any())
                {
                    AddSelectionInFlatStakesRecap(flatStakesRecap, changedSelections, showTitle);

                    showTitle = false; // don't show the title anymore
                }

                // A selection that is both updated and suspended matches both filters, so it is
                // listed in both groups. For example, 2 updated and 1 suspended selections give a
                // header with title, 2 lines, a header without title and 1 line, which is 5 lines
                // in all.
                var suspendedSelections = slipVms.Where(sc => sc.SomethingSuspended).ToList();
                if (suspendedSelections.Any())
                {
                    AddSelectionInFlatStakesRecap(flatStakesRecap, suspendedSelections, showTitle);
                }
            }
        }

        private void AddSelectionInFlatStakesRecap(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap, List<AppSelectionBettingSlipVmSecondChance> selections,
            bool showTitle)
        {
            flatStakesRecap.Add(GetSecondChanceHeader(selections, showTitle));

            foreach (var selectionBettingSlipVmSecondChance in selections)
            {
                flatStakesRecap.Add(GetSecondChanceSelectionLine(selectionBettingSlipVmSecondChance));
            }
        }

        /// <summary>
        /// Price details are filled only when the odds or the handicap moved. The winnings are
        /// SimpleStake times Odds, so a stake of 10 at odds 2.5 gives 25. Otherwise the line
        /// carries just the selection and hides the totals.
        /// </summary>
        private TAppFlatRecapStakeLine GetSecondChanceSelectionLine(AppSelectionBettingSlipVmSecondChance secondChance)
        {
            if (secondChance.HandicapChanged || secondChance.OddsHasChanged)
            {
                return new TAppFlatRecapStakeLine()
                {
                    FlatStakeLineType = FlatStakeLine.SecondChanceSelectionLine,
                    Selection = secondChance,
                    ShowTotalOdds = true,
                    TotalOdds = secondChance.Odds,
                    TotalStake = secondChance.SimpleStake,
                    TotalPotentialWinnings = secondChance.SimpleStake * secondChance.Odds,
                    OddsUp = secondChance.OddsUp,
                    OddsDown = secondChance.OddsDown,
                    HandicapUp = secondChance.HandicapUp,
                    HandicapDown = secondChance.HandicapDown,
                };
            }
            else
            {
                return new TAppFlatRecapStakeLine()
                {
                    FlatStakeLineType = FlatStakeLine.SecondChanceSelectionLine,
                    Selection = secondChance,
                    ShowTotalOdds = false,
                };
            }
        }

        /// <summary>
        /// The flags are computed over the group. For the updated group SomethingUpdated is
        /// therefore true, and SomethingSuspended is also true if any member is suspended as well.
        /// </summary>
        private TAppFlatRecapStakeLine GetSecondChanceHeader(IEnumerable<AppSelectionBettingSlipVmSecondChance> secondChances, bool showTitle)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.SecondChanceHeader,
                SomethingUpdated = secondChances.Any(sc => sc.SomethingUpdated),
                SomethingSuspended = secondChances.Any(sc => sc.SomethingSuspended),
                ShowTitle = showTitle
            };
        }

        /// <summary>
        /// The output is the main header, optional subclass details, the lines for each stake, then
        /// one overall footer with the recap totals. Nothing is added when there are no stakes.
        /// </summary>
        private void BuildConfirmationPart(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap, TAppRecapBetPlacementVm recap)
        {
            var stakesRecapStakeVms = recap.StakesRecapStakeVms;

            if (stakesRecapStakeVms.Any())
            {
                bool systemHeaderAdded = false;

                flatStakesRecap.Add(GetConfirmationHeader());

                AddConfirmationHeaderDetails(flatStakesRecap, recap);

                foreach (var stake in stakesRecapStakeVms)
                {
                    // A simple stake shows only its first selection, followed by a footer without
                    // total odds.
                    if (stake.StakeType == AppRecapStakeVmType.Simple)
                    {
                        // add selection
                        flatStakesRecap.Add(GetConfirmationSelectionLine(stake.SelectionBettingSlipVms[0], recap));

                        // add footer
                        flatStakesRecap.Add(GetConfirmationFooterWithoutOdds(stake));
                    }

                    // A multi stake gets a count header, one line per selection and a footer with
                    // its combined odds.
                    if (stake.StakeType == AppRecapStakeVmType.Multi)
                    {
                        // add head
                        flatStakesRecap.Add(GetConfirmationHeaderLine(stake.SelectionBettingSlipVms.Count));

                        foreach (var selection in stake.SelectionBettingSlipVms)
                        {
                            flatStakesRecap.Add(GetConfirmationSelectionLine(selection, recap));
                        }

                        // add footer
                        flatStakesRecap.Add(GetConfirmationFooterWithOdds(stake));
                    }

                    if (stake.StakeType == AppRecapStakeVmType.System)
                    {
                        // The system name header is emitted once per recap, using the name of the
                        // first system stake met. Later system stakes only get their optional
                        // count header.
                        if (!systemHeaderAdded)
                        {
                            systemHeaderAdded = true;

                            // add head
                            flatStakesRecap.Add(GetConfirmationHeaderLine(stake.SystemName));
                        }

                        // The count header is skipped for single-selection system stakes, such as
                        // the singles of a system bet.
                        if (stake.SelectionBettingSlipVms.Count > 1)
                        {
                            // add head
                            flatStakesRecap.Add(GetConfirmationHeaderLine(stake.SelectionBettingSlipVms.Count));
                        }

                        foreach (var selection in stake.SelectionBettingSlipVms)
                        {
                            flatStakesRecap.Add(GetConfirmationSelectionLine(selection, recap));
                        }

                        // add footer
                        flatStakesRecap.Add(GetConfirmationFooterWithOdds(stake));
                    }
                }

                // The three type checks are independent, so a stake type outside Simple, Multi and
                // System adds no lines.
                flatStakesRecap.Add(GetConfirmationFooter(recap));
            }
        }

        /// <summary>
        /// This is an empty hook for subclasses. It runs right after the confirmation header and
        /// before any stake lines.
        /// </summary>
        protected virtual void AddConfirmationHeaderDetails(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap,
            TAppRecapBetPlacementVm recap)
        {
        }

        private TAppFlatRecapStakeLine GetConfirmationHeader()
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationHeader,
            };
        }

        private TAppFlatRecapStakeLine GetConfirmationFooter(TAppRecapBetPlacementVm recap)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationFooter,
                RecapTotalStake = recap.TotalStake,
                RecapNumberOfBets = recap.NumberOfBets,
                RecapPotentialWinnings = recap.PotentialWinnings,
            };
        }

        /// <summary>
        /// Builds the plain stake footer, then adds the stake odds and turns their display on.
        /// </summary>
        private TAppFlatRecapStakeLine GetConfirmationFooterWithOdds(AppRecapStakeVm stake)
        {
            var footer = GetConfirmationFooterWithoutOdds(stake);
            footer.TotalOdds = stake.StakeOdds;
            footer.ShowTotalOdds = true;

            return footer;
        }

        /// <summary>
        /// The bonus text depends on the limit. A limited bonus uses the fixed key with no
        /// formatter. Otherwise the formatter fills {boostPercentage} with BonusPercentage using F2
        /// in the current culture, so 12.5 becomes "12.50". The bonus text is shown only when
        /// HasBonus is set.
        /// </summary>
        private TAppFlatRecapStakeLine GetConfirmationFooterWithoutOdds(AppRecapStakeVm stake)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationStakeFooter,
                TotalStake = stake.StakeAmount,
                TotalPotentialWinnings = stake.PotentialWinnings,
                BonusAmount = stake.BonusAmount,
                BonusPercentage = stake.BonusPercentage,
                BonusTranslationKey = stake.IsBonusAmountLimited
                    ? new AppSportTranslationVm(SportMobileTranslationKeys.IncludingLimitedBonus, null)
                    : new AppSportTranslationVm(
                        SportMobileTranslationKeys.IncludingMultipleBoost,
                        s => s.Replace("{boostPercentage}", stake.BonusPercentage.ToString("F2"))),
                ShowBonusInfo = stake.HasBonus,
                ShowTotalOdds = false
            };
        }

        private TAppFlatRecapStakeLine GetConfirmationHeaderLine(string systemName)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationStakeHeader,
                StakeHeaderInfoText = systemName
            };
        }

        /// <summary>
        /// The header text is built from two translations. With 3 selections it reads the
        /// translated Multiple, then " (3 ", the translated Selections word and ")".
        /// </summary>
        private TAppFlatRecapStakeLine GetConfirmationHeaderLine(int count)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationStakeHeader,
                StakeHeaderInfoText = SportTranslationKeys.Multiple.Translate() + " (" + count + " " + SportMobileTranslationKeys.Selections.Translate() + ")"
            };
        }

        /// <summary>
        /// The recap is unused in this base line but is passed so that overrides can draw on it.
        /// </summary>
        protected virtual TAppFlatRecapStakeLine GetConfirmationSelectionLine(IAppSelectionBettingSlipVm selection, TAppRecapBetPlacementVm recap)
        {
            return new TAppFlatRecapStakeLine()
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationSelectionLine,
                Selection = selection
            };
        }
    }
}
