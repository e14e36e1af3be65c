/*
 * Betting configuration sent to the client. It holds odds limits for pre-live and live, stake
 * limits and the maximum stake count, odds formatting, the applied bonus, refresh periods, the
 * potential winnings cap, and feature switches for system bets, cash-out, streaming and calendar.
 * It implements IBetSettings.
 */
using Sport.Business.Enumerations;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class BetSettings : IBetSettings
    {
        /// <summary>
        /// The minimum odds are kept separately for pre-live and live bets, and so are the maximum
        /// stakes below.
        /// </summary>
        public decimal MinimumOddsLimit { get; set; }
        public decimal MinimumOddsLimitLive { get; set; }
        public decimal MinimumStakeAmount { get; set; }
        public decimal MaximumPreLiveStakeAmount { get; set; }
        public decimal MaximumLiveStakeAmount { get; set; }
        public int MaximumNumberOfStakes { get; set; }
        public OddsFormat OddsFormat { get; set; }
        public OddsSeparator OddsSeparator { get; set; }
        public MultipleBonusShortInfo AppliedBetBonusInfo { get; set; }
        /// <summary>
        /// All refresh periods are whole seconds.
        /// </summary>
        public int PreLiveRefreshTimePeriodInSeconds { get; set; }
        public int LiveRefreshTimePeriodInSeconds { get; set; }
        public int GeneralRefreshTimePeriodInSeconds { get; set; }
        public int PreLiveMatchRefreshTimePeriodInSeconds { get; set; }
        public int CashOutRefreshTimeInSeconds { get; set; }
        public decimal MaximumPotentialWinningsLimit { get; set; }
        public bool CouldHaveBetRestrictions { get; set; }
        /// <summary>
        /// Whether the user may bet and, if not, the error code and texts to show.
        /// </summary>
        public BettingPermission BettingPermission { get; set; }
        public bool AreSystemBetsAvailable { get; set; }
        public bool IsColossusAvailable { get; set; }
        public string ColossusUrl { get; set; }
        public bool IsCashoutEnabled { get; set; }
        public bool HasCashoutOffer { get; set; }
        public int NumberOfBetsEligibleForCashout { get; set; }
        public bool IsStreamingAvailable { get; set; }
        public bool IsNewCalendarPageAvailable { get; set; }
    }
}
