/*
 * Adapts the shared betting slip view model to this market. It adds a check of the user's betting
 * permission and turns two placement validation error codes into a displayed message. Everything
 * else, including the order in which these hooks are called, comes from the base class.
 */
namespace Sport.Apps.Core.ViewModels.It
{
    using global::Apps.Core.Infrastructure.Ui;

    using Sport.Apps.Core.Builders.Flat.It;
    using Sport.Apps.Core.Helpers;
    using Sport.Apps.Core.Infrastructure;
    using Sport.Apps.Core.Services;
    using Sport.Apps.Core.Vm;
    using Sport.Apps.Core.Vm.Flat.It;
    using Sport.Apps.Core.WebApi;
    using Sport.Business.Enumerations.Translations;


    public class ItBettingSlipViewModel : BettingSlipViewModelBase<ItAppFlatRecapStakeLine, ItAppRecapBetPlacementVm>
    {
        private readonly ISportUserContext _sportUserContext;

        public ItBettingSlipViewModel(
            IItBettingSlipService bettingSlipService,
            IBettingSlipConfigurationService bettingSlipConfigurationService,
            IMessageBoxService messageBoxService,
            ISportUserContext sportUserContext,
            IItFlatRecapStakeLineBuilder flatRecapStakeLineBuilder,
            ISportApiClientProxy apiClientProxy,
            ISportOddsService oddsService)
            : base(bettingSlipService, bettingSlipConfigurationService, messageBoxService, sportUserContext, flatRecapStakeLineBuilder, apiClientProxy, oddsService)
        {
            // Kept as its own field because CheckIsBettingAllowed reads the permission state from
            // it.
            _sportUserContext = sportUserContext;
        }

        protected override void CheckIsBettingAllowed()
        {
            // The base check runs first, so the assignment below can overwrite whatever message it
            // set.
            base.CheckIsBettingAllowed();

            if (!_sportUserContext.IsBettingAllowed)
            {
                // Shows the server's permission error text when there is one. If the permission or
                // its text is null, it falls back to the translated login prompt.
                OtherErrorMessages = _sportUserContext.BettingPermission != null && _sportUserContext.BettingPermission.ErrorText != null ? _sportUserContext.BettingPermission.ErrorText : SportMobileTranslationKeys.PleaseTryToLogin.Translate();
            }
        }

        protected override bool HandleRecapError(ItAppRecapBetPlacementVm recap)
        {
            // Returning true marks the recap error as handled with the built message; any other
            // code returns false and is left to the caller.
            if (recap.ErrorCodeApi == ItApiBetPlacementErrorCodes.ValidationErrors || recap.ErrorCodeApi == ItApiBetPlacementErrorCodes.RemoteValidationErrors)
            {
                var message = BuildMessage(recap);
                OtherErrorMessages = message;
                return true;
            }

            return false;
        }
    }
}
