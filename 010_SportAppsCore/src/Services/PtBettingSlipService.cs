/*
 * Gates betting slip selection toggles on whether the user context permits betting. When betting
 * is blocked, the toggle is refused and an info popup is shown once. The popup uses one of two
 * messages, chosen by whether the account is flagged suspicious. The shown-once flag lives on the
 * shared user context. The next allowed toggle clears it, so a later restriction shows the popup
 * again.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Ui;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Infrastructure.Pt;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Services
{
    public class PtBettingSlipService : BettingSlipServiceBase<AppRecapBetPlacementVm>, IPtBettingSlipService
    {
        /// <summary>
        /// Typed as the PT context to reach the betting-allowed, suspicious and popup-flag members
        /// that the base constructor's parameter type may not expose.
        /// </summary>
        private readonly IPtSportUserContext _sportUserContext;
        private readonly IMessageBoxService _messageBoxService;

        public PtBettingSlipService(
            IMessenger messenger,
            ISportApiClientProxy sportApiClientProxy,
            IPtSportUserContext sportUserContext,
            ISportOddsService sportOddsService,
            IBettingSlipStore bettingSlipStore,
            IErrorHandler errorHandler,
            IMessageBoxService messageBoxService)
            : base(messenger, sportApiClientProxy, sportUserContext, sportOddsService, bettingSlipStore, errorHandler,
                messageBoxService)
        {
            _sportUserContext = sportUserContext;
            _messageBoxService = messageBoxService;
        }

        public override bool ToggleSelection(IAppSelectionBettingSlipVm selection)
        {
            var isBettingAllowed = _sportUserContext.IsBettingAllowed;
            if (!isBettingAllowed)
            {
                // Show popup only once per betting slip session
                if (!_sportUserContext.BettingNotAllowedPopupShown)
                {
                    var title = SportMobileTranslationKeys.Info.Translate();

                    // Specific messages for different account types 
                    var message = _sportUserContext.IsSuspicious
                        ? "PT_RestrictedAccess".TranslateUniverse()
                        : "Please_Remove_Status_Self_Excluded".TranslateUniverse();

                    // The flag is set before the dialog call, which is not awaited, so a repeated
                    // toggle while the dialog is open returns false without opening a second one.
                    _sportUserContext.BettingNotAllowedPopupShown = true;
                    _messageBoxService.ShowWithCustomButtonsAsync(title, message, "OK");
                }


                // Returning without calling the base leaves the slip unchanged and reports the
                // toggle as not applied.
                return false;
            }

            // Reset this flag to restore popup for those cases when betting allowed again 
            if (_sportUserContext.BettingNotAllowedPopupShown)
            {
                _sportUserContext.BettingNotAllowedPopupShown = false;
            }

            // Only allowed toggles reach the base implementation, whose result is passed through
            // unchanged.
            return base.ToggleSelection(selection);
        }
    }
}
