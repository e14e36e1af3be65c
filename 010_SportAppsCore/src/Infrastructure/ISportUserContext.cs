using Sport.WebApi.Model;
using Sport.Business.Enumerations;
using Global.Core.Domains.Auth;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Sport.Apps.Core.Infrastructure
{
	/// <summary>
	/// Per-user settings and limits that the betting slip and the screens read.
	/// </summary>
	public interface ISportUserContext : IContextLanguage, ICashOutContext, IColossusContext, IUserTaxContext, ILiveStreamingContext
	{
		bool Authenticated { get; }
		string CurrencySymbol { get; }
		string CurrencyCodeThreeLetters { get; }

		/// <summary>
		/// Odds bounds for pre-live selections; live selections use MinimumOddsLimitLive as the
		/// lower bound.
		/// </summary>
		decimal MinimumOddsLimit { get; }
		decimal MaximumOddsLimit { get; }
		decimal MinimumOddsLimitLive { get; }
		/// <summary>
		/// Stake and winnings limits; the maximum stake differs between pre-live and live.
		/// </summary>
		decimal MinimumStakeAmount { get; }
		decimal MaximumPreLiveStakeAmount { get; }
		decimal MaximumLiveStakeAmount { get; }
		decimal MaximumPotentialWinningsLimit { get; }
		/// <summary>
		/// Upper limit on the number of stakes.
		/// </summary>
		int MaximumNumberOfStakes { get; }
		OddsFormat OddsFormat { get; }
        OddsSeparator OddsSeparator { get; }
		MultipleBonusShortInfo MultipleBetBonus { get; }
		bool IsBettingAllowed { get; }
        BettingPermission BettingPermission { get; }
        
		/// <summary>
		/// Refresh periods are in seconds, so callers convert them before using them as timer
		/// delays.
		/// </summary>
		int PreLiveRefreshTimePeriodInSeconds { get; }
		int LiveRefreshTimePeriodInSeconds { get; }
		int AutoRefreshTimeInSecondsGeneral { get; } // Used globally to refresh data in the application, unless stated otherwise
		int AutoRefreshTimeInSecondsPreLiveMatch { get; } // Used to refresh data for each pre-live match, it should rarely be different than AutoRefreshTimeInSecondsGeneral
		int AutoRefreshTimeInSecondsCashOut { get; } // Used to refresh data for each cashout bet that will be displayed
		/// <summary>
		/// Favorite competitions, keyed by competition id, with their labels.
		/// </summary>
		IReadOnlyDictionary<int, string> Favorites { get; }

		bool IsFavoriteCompetition(int competitionId);
		/// <summary>
		/// The result reports whether the toggle took effect; the label is stored next to the id.
		/// </summary>
		Task<bool> ToggleFavoriteCompetitionAsync(int competitionId, string competitionLabel, CancellationToken cancellationToken);

		IEnumerable<TopCompetitionItemVm> TopCompetitions { get; }

		/// <summary>
		/// Settable so that the count can be reset once the user has seen the ended stakes.
		/// </summary>
		int EndedStakesSinceLastVisitCount { get; set; }

		int OngoingStake { get; set; }

		/// <summary>
		/// Loads the user data; the members above are only meaningful after it completes.
		/// </summary>
		Task InitializeAsync();
	}
}
