/*
 * Italian variant of the betting slip service, built on BettingSlipServiceBase with systems and
 * the slider switched off. Toggling a selection first shows a one-time message when the user
 * context forbids betting, then hands over to the base class. Other overrides supply the Italian
 * multi and multi boost services and copy AamsTicketInfo into the placement recap. They also lay
 * out the stake keyboards according to the user's minimum stake, and check stake and winnings
 * limits, recording invalid selections.
 */
using System.Collections.Generic;

using Global.Core.Helpers;

using Sport.Apps.Core;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Infrastructure.It;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.Business.Betting;
using Sport.Common.Extensions;

using IMessageBoxService = Apps.Core.Infrastructure.Ui.IMessageBoxService;
using IErrorHandler = Apps.Core.Infrastructure.IErrorHandler;
using IMessenger = Apps.Core.Infrastructure.IMessenger;


namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// Service managing the betting slip for italy users.
    /// </summary>
    public class ItBettingSlipService : BettingSlipServiceBase<ItAppRecapBetPlacementVm>, IItBettingSlipService
    {
        /// <summary>
        /// Kept with its IItSportUserContext type; ToggleSelection reads the betting permission
        /// from it and flips the popup flag on it.
        /// </summary>
        private readonly IItSportUserContext _sportUserContext;
        private readonly IMessageBoxService _messageBoxService;

        public ItBettingSlipService(
            IMessenger messenger,
            ISportApiClientProxy sportApiClientProxy,
            IItSportUserContext sportUserContext,
            ISportOddsService sportOddsService,
            IBettingSlipStore bettingSlipStore,
            IErrorHandler errorHandler,
            IMessageBoxService messageBoxService)
            : base(messenger, sportApiClientProxy, sportUserContext, sportOddsService, bettingSlipStore, errorHandler, messageBoxService)
        {
            _sportUserContext = sportUserContext;
            _messageBoxService = messageBoxService;
        }

        public override bool ToggleSelection(IAppSelectionBettingSlipVm selection)
        {
            // The message is shown at most once while betting stays forbidden;
            // BettingNotAllowedPopupShown on the user context records that it was shown.
            if (!_sportUserContext.IsBettingAllowed)
            {
                if (!_sportUserContext.BettingNotAllowedPopupShown)
                {
                    string header;
                    string message;
                    // The permission's own texts are used when ErrorText is present; otherwise
                    // translated generic header and message are used.
                    if (_sportUserContext.BettingPermission != null && _sportUserContext.BettingPermission.ErrorText != null)
                    {
                        header = _sportUserContext.BettingPermission.ErrorHeaderText;
                        message = _sportUserContext.BettingPermission.ErrorText;
                    }
                    else
                    {
                        header = SportMobileTranslationKeys.BetStartBettingError.Translate();
                        message = SportMobileTranslationKeys.BetNotAllowedForYourCountry.Translate();
                    }

                    // ShowAsync is not awaited, so the flag is set and the toggle goes on without
                    // waiting for the box to close.
                    _messageBoxService.ShowAsync(header, message, "OK");
                    _sportUserContext.BettingNotAllowedPopupShown = true;
                }
            }
            else
            {
                // Once betting is allowed again the flag is cleared, so a later loss of permission
                // shows the message again.
                if (_sportUserContext.BettingNotAllowedPopupShown)
                {
                    _sportUserContext.BettingNotAllowedPopupShown = false;
                }
            }
            
            // This override does not block the toggle itself; it always delegates to the base
            // implementation.
            return base.ToggleSelection(selection);
        }

        protected override BettingSlipMultiService CreateBettingSlipMultiService(ISportOddsService sportOddsService)
        {
            // Supplies the Italian multiple service, handing it this slip, the configuration
            // service and the odds service.
            return new ItBettingSlipMultiService(this, BettingSlipConfigurationService, sportOddsService);
        }

        protected override BettingSlipMultiBoostService CreateBettingSlipMultiBoostService()
        {
            // Supplies the Italian multi boost service, built from the user context and this slip.
            return new ItBettingSlipMultiBoostService(SportUserContext, this);
        }

        #region  Systems

        /// <summary>
        /// Systems are not offered for Italian users: the members in this region report false, zero
        /// or null, and the setters discard their input.
        /// </summary>
        public override bool GetIsSystemCollapsed()
        {
            return false;
        }

        public override void SetIsSystemCollapsed(bool isSystemCollapsed)
        {
        }

        public override decimal GetSystemsStake()
        {
            return decimal.Zero;
        }

        public override void SetSystemStake(decimal stake)
        {
        }

        public override List<AppSystemCombinationVm> GetSystemsAvailable()
        {
            return null;
        }

        public override AppSystemCombinationVm GetSelectedSystem()
        {
            return null;
        }

        public override decimal GetSystemPotentialWinnings(bool taxed)
        {
            return decimal.Zero;
        }

        public override decimal GetSystemsOdds()
        {
            return decimal.Zero;
        }

        public override void SetSelectedSystem(AppSystemCombinationVm selectedSystem)
        {
        }

        public override bool SystemIsAvailable()
        {
            return false;
        }
        #endregion

        #region Slider

        /// <summary>
        /// The slider is disabled the same way, and IsSliderActive reads false whatever is written
        /// to it.
        /// </summary>
        public override bool IsSliderAvailable()
        {
            return false;
        }

        public override decimal GetSliderStake()
        {
            return decimal.Zero;
        }

        public override void SetSliderStake(decimal stake)
        {
        }

        public override bool IsSliderActive
        {
            get { return false; }
            set {}
        }

        public override AppFullSystemCombinationWithStakeVm SliderCurrentSystemCombination { get { return null; } }

        public override IReadOnlyCollection<AppFullSystemCombinationVm> GetAvailableSystemsForSlider()
        {
            return null;
        }

        public override void SetCurrentSliderSystemCombination(int systemCombinationIndex)
        {
        }

        #endregion

        protected override void InitAppBetPlacementResultVm(AppBetPlacementResultVm betPlacementResultVm)
        {
            // Only the ticket information is transferred into the recap, as a new object built by
            // MapTicketInfo.
            _betPlacementRecap.TicketInfo = MapTicketInfo(betPlacementResultVm.TicketInfo);
        }

        private AamsTicketInfo MapTicketInfo(AamsTicketInfo ticketInfo)
        {
            // A null ticket gives a null recap ticket rather than an empty object.
            if (ticketInfo == null)
            {
                return null;
            }

            // Field-by-field copy into a new AamsTicketInfo instance.
            return new AamsTicketInfo()
            {
                AamsUserId = ticketInfo.AamsUserId, 
                FiscalCode = ticketInfo.FiscalCode, 
                UserFiscalCode = ticketInfo.UserFiscalCode, 
                LicenseId = ticketInfo.LicenseId,
                FirstName = ticketInfo.FirstName,
                LastName = ticketInfo.LastName,
                TimeStampt = ticketInfo.TimeStampt,
                TicketsMapping = ticketInfo.TicketsMapping,
                AreAllStakesConfirmed = ticketInfo.AreAllStakesConfirmed,
                HasPendingStakes = ticketInfo.HasPendingStakes
            };
        }

        public override ConfigCustomKeyBoards GetConfigCustomKeyBoards()
        {
            // Builds two 4×4 grids, each as parallel label and value arrays: one of quick stake
            // amounts and one digit keypad.
            var configForKeyboard = new ConfigCustomKeyBoards();

            var closeText = SportTranslationKeys.PopUpBtnClose.Translate();
            var clearText = SportTranslationKeys.Clear.Translate();
            var validateText = SportTranslationKeys.KeyboardCustomValidate.Translate();

            // Compared with exactly 2, so any other minimum, such as 1 or 3, gets the layout that
            // starts at 1.
            var userMinimumStake = SportUserContext.MinimumStakeAmount;

            // With minimum stake 2, the 1 button is dropped and 40 is added, so no quick amount is
            // below the minimum.
            if (userMinimumStake == 2m)
            {
                // Labels carry currency-formatted amounts. "Del", close and clear have empty
                // strings in the matching value cells, and unused cells are empty in both arrays.
                configForKeyboard.BtnTabLabel = new[,]
                            {
                                { 2m.FormatAmountWithDevise(), 5m.FormatAmountWithDevise(), 10m.FormatAmountWithDevise(), 15m.FormatAmountWithDevise() },
                                { 20m.FormatAmountWithDevise(), 25m.FormatAmountWithDevise(), 30m.FormatAmountWithDevise(), 40m.FormatAmountWithDevise() },
                                { 50m.FormatAmountWithDevise(), 100m.FormatAmountWithDevise(), 200m.FormatAmountWithDevise(), "Del" },
                                { closeText, clearText, "", "" },
                            };

                configForKeyboard.BtnTabValue = new[,]
                            {
                                { "2", "5", "10", "15" },
                                { "20", "25", "30", "40" },
                                { "50", "100", "200", "" },
                                { "", "", "", "" },
                            };
            }
            else
            {
                configForKeyboard.BtnTabLabel = new[,]
                            {
                                { 1m.FormatAmountWithDevise(), 2m.FormatAmountWithDevise(), 5m.FormatAmountWithDevise(), 10m.FormatAmountWithDevise() },
                                { 15m.FormatAmountWithDevise(), 20m.FormatAmountWithDevise(), 25m.FormatAmountWithDevise(), 30m.FormatAmountWithDevise() },
                                { 50m.FormatAmountWithDevise(), 100m.FormatAmountWithDevise(), 200m.FormatAmountWithDevise(), "Del" },
                                { closeText, clearText, "", "" },
                            };

                configForKeyboard.BtnTabValue = new[,]
                            {
                                { "1", "2", "5", "10" },
                                { "15", "20", "25", "30" },
                                { "50", "100", "200", "" },
                                { "", "", "", "" },
                            };
            }

            // Digit keypad: labels and values match for 0 to 9, while Del, validate and clear have
            // empty values.
            configForKeyboard.BtnTabAmountLabel = new[,]
                            {
                                { "1", "2", "3", "4" },
                                { "5", "6", "7", "8" },
                                { "9", "0", "", "Del" },
                                { validateText, clearText, "", "" },
                            };

            configForKeyboard.BtnTabAmountValue = new[,]
                            {
                                { "1", "2", "3", "4" },
                                { "5", "6", "7", "8" },
                                { "9", "0", "", "" },
                                { "", "", "", "" },
                            };

            return configForKeyboard;
        }

        /// <summary>
        /// Check if the stakes and winnings are within the permitted limits and
        /// if these are valid, subtract the national tax from winnings.
        /// Set booleans values that indicates which of these limits are over.
        /// </summary>
        public override void CheckStakeAmountsAndWinnings()
        {
            // All five limit flags are reset on each call, before the checks below set them again.
            SomeStakesAreTooLow = false;
            SomeStakesAreTooHigh = false;
            SomeOddsAreTooLow = false;
            CombinedStakeIsTooLow = false;
            SomePotentialWinningsAreTooHigh = false;

            // Only selections without an error are checked, and each failing one has its id added
            // to InvalidSingleSelectionsIds.
            foreach (var selection in GetSelectionsWithoutError())
            {
                var isValid = CheckSingle_Odds_Stake_Winnings(selection);

                if (!isValid)
                {
                    InvalidSingleSelectionsIds.Add(selection.Id);
                }
            }

            // The combined check runs only for a valid multiple, and it uses the untaxed multi
            // winnings.
            if (IsMultipleValid())
            {
                CheckCombinedStakeAndWinnings(GetMultipleStake(), GetMultiPotentialWinnings(false));

                // A combined stake below the limit marks every selection as invalid, including
                // those that have errors.
                if (CombinedStakeIsTooLow)
                {
                    foreach (var selection in GetAllSelections())
                    {
                        InvalidSingleSelectionsIds.Add(selection.Id);
                    }
                }
            }
        }

        public override bool ShouldInvalidSelectionsBeOverlayed
        {
            get { return true; }
        }
    }
}
