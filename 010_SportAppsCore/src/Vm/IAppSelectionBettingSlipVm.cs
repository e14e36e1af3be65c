/*
 * Betting slip selection view model with identity and eligibility flags, odds and handicap, and
 * their previous values and change indicators. It also holds names and ids for the selection,
 * market, event and sport, a single stake and a status. Odds and handicap have no setters here, so
 * callers change them through ChangeOdds and ChangeHandicap.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
	public interface IAppSelectionBettingSlipVm
	{
		int Id { get; set; }
		bool IsLive { get; set; }
		bool IsMultipleFordidden { get; set; }
		bool IsAvailableForMbb { get; set; }
		bool IsMultiBoostEnabled { get; }
		bool IsAvailableForCashOut { get; set; }

		decimal Odds { get; }
		decimal PreviousOdds { get; }
		bool OddsHasIncreased { get; }
		bool OddsHasDecreased { get; }
		bool OddsHasChanged { get; }

		/// <summary>
		/// Nullable, so a selection may have no handicap; ChangeHandicap also accepts null.
		/// </summary>
		decimal? Handicap { get; }
		bool IsHandicapDisplay { get; }
		decimal? PreviousHandicap { get; }
		bool HandicapHasIncreased { get; }
		bool HandicapHasDecreased { get; }
		bool HandicapChanged { get; }
		bool IsSingleOnly { get; set; }

		AppSelectionBettingSlipKeysVm Keys { get; }

		string RawSelectionName { get; set; }
		string SelectionName { get; }

		string MarketName { get; set; }
		int MarketId { get; set; }

		string EventName { get; set; }
		int EventId { get; set; }

		int SportId { get; set; }
		string SportName { get; set; }

		decimal SimpleStake { get; set; }

		EnumSelectionStatus Status { get; set; }

		bool OddsTooLow { get; set; }

		void ChangeOdds(decimal newOdds);

		void ChangeHandicap(decimal? newHandicap);
	}
}
