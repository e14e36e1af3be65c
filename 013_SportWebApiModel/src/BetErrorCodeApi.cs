/*
 * Numbers the outcomes of bet, account, wallet and cash-out requests, with Ok as zero and each
 * failure a distinct nonzero code.
 */
namespace Sport.WebApi.Model
{
	public enum BetErrorCodeApi
	{
		Ok = 0,
		WrongUser = 10,
		UserBalanceTooLow = 20,
		WrongStake = 40,
		NoBetToPlace = 50,
		SelectionOddsChanged = 60,
		ItalyBetClosed = 70,
		ItalyNotAamsMatched = 80,
		MatchDateExpired = 90,
		InvalidMarketStatus = 100,
		UnavailableMarket = 110,
		SelectionsNotCombinable = 120,
		CombinedOddsTooHigh = 130,
		SelectionHandicapChanged = 140,
		BeyondUserBetLimit = 150,
		InvalidSystem = 160,
		BeyondMaxStakeLimit = 170,
		BeyondMaxStakeLimitWithAllowedMaxAmount = 171,
		UserCannotBet = 180,
		BeyondFrUserDailyBetLimit = 190,
		BeyondUserMonthlyLossLimit = 200,
		BeyondUserWeeklyLossLimit = 210,
		BeyondMaxWinningLimit = 220,
		BelowCurrencyMinBetLimit = 230,
		BelowOddsMinLimit = 240,
		UnknownAtsAccount = 250,
		ExternalProviderError = 260,
		BetInPendingByExternalProvider = 270,
		BetRefusedByExternalProvider = 280,   
		BonusNotValid = 290,
		LegalMaximumStakeLimitExceeded = 295,
		LegalPeriodicWageringLimitExceeded = 310,
		/// <summary>
		/// Declared after 310 but numbered 300, as is 305 below, so declaration order is not
		/// numeric order and anything that sorts or ranges these codes must go by the number.
		/// </summary>
		ItalyBetClosedDueAamsClosingHours = 300,
		BetClosedDueTechnicalIssue = 305,
		UnManagedError = 1000,
		/// <summary>
		/// 409 lies among the numbers the wallet codes below use but matches none of them, and 1000
		/// above is the largest value in the enum.
		/// </summary>
		SecondLogin = 409,
		/// <summary>
		/// Account, wallet and cash-out codes.
		/// </summary>
		InvalidBet = 320,
		BetAccountLocked = 330,
		BetAccountSuspended = 340,
		BetAccountClosed = 350,
		NoWalletIdReceived = 360,
		ErrorCreatingWalletTransaction = 370,
		WalletAccountLocked = 380,
		WalletAccountSuspended = 390,
		WalletAccountNotValid = 400,
		WalletAccountLocalExposureLimitReached = 410,
		WalletLimitsReached = 420,
		WalletPaymentFailed = 430,
		WalletInsufficientFunds = 440,
		WalletGenericError = 450,
		ServiceError = 460,
		CashOutAmountChanged = 470,
		PartialCashOutBetErrorCodeApiCompletedByOtherDevice = 480
	}
}
