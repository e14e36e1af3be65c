using Sport.Business.Enumerations;

namespace Sport.WebApi.Model
{
    /// <summary>
    ///     As defined in <see cref="User" />
    /// </summary>
    public interface IBetSettings
    {
        /// <summary>
        ///     The PreLive odds limit that user can change.
        ///     If the limit is 1.29 for instance
        ///     You should change this value:
        ///     from 1.25 and below; to 1.29 and above
        ///     from 1.26 and ...
        ///     to ...
        ///     from 1.28 and 1.23; to 1.30 and 1.25
        ///     from 1.29 and above; to 1.31 and above
        /// </summary>
        decimal MinimumOddsLimit { get; }

        /// <summary>
        ///     The Live odds limit that user can change.
        ///     If the limit is 1.29 for instance
        ///     You should change this value:
        ///     from 1.25 and below; to 1.29 and above
        ///     from 1.26 and ...
        ///     to ...
        ///     from 1.28 and 1.23; to 1.30 and 1.25
        ///     from 1.29 and above; to 1.31 and above
        /// </summary>
        decimal MinimumOddsLimitLive { get; }

        /// <summary>
        ///     The minimum stake amount a user is allowed to bet.
        ///     If the value is 1.00 for instance
        ///     You must allow a user to enter an amount of 1.00 or more.
        ///     The value can have decimal.
        /// </summary>
        decimal MinimumStakeAmount { get; }

        /// <summary>
        ///     The maximum stake amount a user is allowed to bet on a prelive event.
        ///     If the limit is 100.00 for instance
        ///     You cannot allow a user to enter 100.01 or more.
        ///     The value can have decimal.
        /// </summary>
        decimal MaximumPreLiveStakeAmount { get; }

        /// <summary>
        ///     The maximum stake amount a user is allowed to bet on a live event.
        ///     If the limit is 100.00 for instance
        ///     You cannot allow a user to enter 100.01 or more.
        ///     The value can have decimal.
        /// </summary>
        decimal MaximumLiveStakeAmount { get; }

        /// <summary>
        ///     The maximum number of stakes a user can select.
        /// </summary>
        int MaximumNumberOfStakes { get; }

        /// <summary>
        ///     The user odds format
        /// </summary>
        OddsFormat OddsFormat { get; }

        /// <summary>
        ///     The user odds separator
        /// </summary>
        OddsSeparator OddsSeparator { get; }

        /// <summary>
        /// Information about the bonus that will be applied on selected bet
        /// </summary>
        MultipleBonusShortInfo AppliedBetBonusInfo { get; }

        /// <summary>
        ///     The time period in seconds to refresh the prices on prelive
        /// </summary>
        int PreLiveRefreshTimePeriodInSeconds { get; }

        /// <summary>
        ///     The time period in seconds to refresh the prices on live
        /// </summary>
        int LiveRefreshTimePeriodInSeconds { get; }

        /// <summary>
        ///     The time period in seconds to refresh the prices on general (commax notifications)
        /// </summary>
        int GeneralRefreshTimePeriodInSeconds { get; }

        /// <summary>
        /// The time period in seconds used to refresh coupon of prelive matches.
        /// </summary>
        int PreLiveMatchRefreshTimePeriodInSeconds { get; }

        /// <summary>
        ///     The maximum potential winnings of a bet selection.
        /// </summary>
        decimal MaximumPotentialWinningsLimit { get; }

        /// <summary>
        ///     Tells to app that there are restrictions to consider
        ///     Allowance: teams/pmu
        /// </summary>
        bool CouldHaveBetRestrictions { get; }

        /// <summary>
        ///     The current betting permission
        /// </summary>
        BettingPermission BettingPermission { get; }

        /// <summary>
        /// Get-only like every member of this interface, so clients read these settings but can
        /// never change them through it.
        /// </summary>
        bool AreSystemBetsAvailable { get; }

        /// <summary>
        ///     Indicate if the user is user eligible for Calculatrice Colossus
        /// </summary>
        bool IsColossusAvailable { get; }

        /// <summary>
        ///     The url for Calculatrice Colossus
        /// </summary>
        string ColossusUrl { get; }

        /// <summary>
        ///     Indicates whether or not the cash out functionality is enabled for the user
        /// </summary>
        bool IsCashoutEnabled { get; }

        /// <summary>
        ///     Indicates whether one of the users bet has cash out available.
        /// </summary>
        bool HasCashoutOffer { get; }

        /// <summary>
        ///     Indicates the number of tickets the user has available to cash out in this situation
        /// </summary>
        int NumberOfBetsEligibleForCashout { get; }

        /// <summary>
        ///     Indicates whether streaming is available for the user
        /// </summary>
        bool IsStreamingAvailable { get; }
    }
}
