/*
 * Extension methods that turn translation keys and bet error codes into display text through one
 * ITranslationService. Sport keys and mobile keys are both looked up in the "sport" group, and
 * plain string keys in the "global" group. The service is resolved from the MvvmCross container in
 * the static constructor, on first use of any member. An ITranslationService must therefore be
 * registered before any extension here is called; if the resolve fails, the type cannot be used
 * for the rest of the process.
 */
using Cirrious.CrossCore;
using Global.Core.Domains.Translations;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Helpers
{
    public static class TranslationExtension
    {
        /// <summary>
        /// Group name shared by both enum key overloads.
        /// </summary>
        private const string SportKey = "sport";

        /// <summary>
        /// Set once by the static constructor and shared by every call.
        /// </summary>
        private static readonly ITranslationService TranslationService;

        static TranslationExtension()
        {
            TranslationService = Mvx.Resolve<ITranslationService>();
        }

        public static string Translate(this SportMobileTranslationKeys myMobileTranslationKey)
        {
            return TranslationService.Get(SportKey, myMobileTranslationKey);
        }

        public static string Translate(this SportTranslationKeys myTranslationKey)
        {
            return TranslationService.Get(SportKey, myTranslationKey);
        }

        /// <summary>
        /// Looks the raw string key up in the "global" group instead of "sport".
        /// </summary>
        public static string TranslateUniverse(this string myTranslationKey)
        {
            return TranslationService.Get("global", myTranslationKey);
        }

        /// <summary>
        /// Maps a bet error code from the API to a translated message. Several codes share one
        /// message: WalletAccountSuspended uses the locked-wallet text, while BetAccountSuspended
        /// and BetAccountClosed use the locked bet-account text.
        /// </summary>
        public static string Translate(this BetErrorCodeApi errorCodeApi)
        {
            switch (errorCodeApi)
            {
                case BetErrorCodeApi.Ok:
                    return SportMobileTranslationKeys.Success.Translate();
                case BetErrorCodeApi.NoWalletIdReceived:
                    return SportTranslationKeys.NoWalletId.Translate();
                case BetErrorCodeApi.ErrorCreatingWalletTransaction:
                    return SportTranslationKeys.ErrorCreatingWalletTransaction.Translate();
                case BetErrorCodeApi.BetAccountLocked:
                    return SportTranslationKeys.BetAccountLocked.Translate();
                case BetErrorCodeApi.WalletAccountLocked:
                    return SportTranslationKeys.WalletAccountLocked.Translate();
                case BetErrorCodeApi.WalletAccountSuspended:
                    return SportTranslationKeys.WalletAccountLocked.Translate();
                case BetErrorCodeApi.WalletAccountLocalExposureLimitReached:
                    return SportTranslationKeys.WalletAccountLocalExposureLimitReached.Translate();
                case BetErrorCodeApi.WalletLimitsReached:
                    return SportTranslationKeys.WalletLimitsReached.Translate();
                case BetErrorCodeApi.BetAccountSuspended:
                    return SportTranslationKeys.BetAccountLocked.Translate();
                case BetErrorCodeApi.WalletAccountNotValid:
                    return SportTranslationKeys.NoWalletAccountOrValidationError.Translate();
                case BetErrorCodeApi.WalletPaymentFailed:
                    return SportTranslationKeys.WalletPaymentInvalid.Translate();
                case BetErrorCodeApi.WalletInsufficientFunds:
                    return SportTranslationKeys.UserBalanceTooLow.Translate();
                case BetErrorCodeApi.ServiceError:
                    return SportTranslationKeys.ServiceError.Translate();
                case BetErrorCodeApi.WalletGenericError:
                    return SportTranslationKeys.WalletUnknownError.Translate();
                case BetErrorCodeApi.BelowCurrencyMinBetLimit:
                    return SportTranslationKeys.BelowCurrencyMinBetLimit.Translate();
                case BetErrorCodeApi.BeyondMaxStakeLimit:
                    return SportTranslationKeys.BeyondMaxStakeLimit.Translate();
                case BetErrorCodeApi.SelectionOddsChanged:
                    return SportTranslationKeys.SelectionOddsChanged.Translate();
                case BetErrorCodeApi.InvalidMarketStatus:
                    return SportTranslationKeys.InvalidMarketStatus.Translate();
                case BetErrorCodeApi.BetAccountClosed:
                    return SportTranslationKeys.BetAccountLocked.Translate();
                case BetErrorCodeApi.BeyondMaxWinningLimit:
                    return SportTranslationKeys.BeyondMaxWinningLimit.Translate();
                case BetErrorCodeApi.CashOutAmountChanged:
                    return SportTranslationKeys.CashOutAmountChanged.Translate();
                case BetErrorCodeApi.SelectionsNotCombinable:
                    return SportTranslationKeys.CombinationNotAllowed.Translate();
                case BetErrorCodeApi.UnManagedError:
                    return SportTranslationKeys.UnManagedError.Translate();
                // Ok and this code use mobile keys; every other case uses the shared sport keys.
                case BetErrorCodeApi.PartialCashOutBetErrorCodeApiCompletedByOtherDevice:
                    return SportMobileTranslationKeys.PartialCashOutBetErrorCodeApiCompletedByOtherDevice.Translate();
                // Any code without its own case shows the same text as UnManagedError.
                default:
                    return SportTranslationKeys.UnManagedError.Translate();
            }
        }

    }
}
