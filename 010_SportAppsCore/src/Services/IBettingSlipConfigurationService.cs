using Sport.WebApi.Model;

namespace Sport.Apps.Core.Services
{
	/// <summary>
	///   Serves as an intermediary between user specific configuration and betting slip services
	/// </summary>
	public interface IBettingSlipConfigurationService
	{
		/// <summary>
		/// Limits are read here, not from the user context, so the slip depends only on this
		/// service.
		/// </summary>
		decimal MinimumOddsLimit { get; }

		decimal MaximumOddsLimit { get; }

		int RefreshPreLivePeriodInSeconds { get; }

		int RefreshLivePeriodInSeconds { get; }

		decimal MinimumStakeAmount { get; }

		/// <summary>
		/// Live and pre-live selections have separate stake limits.
		/// </summary>
		decimal MaximumStakeAmount(bool isLive);

		decimal MaximumPotentialWinning { get; }
	}
}
