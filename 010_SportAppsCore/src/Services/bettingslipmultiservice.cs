/*
 * Decides whether the betting slip's selections can be combined into one multiple bet, and
 * computes the combined odds and potential winnings from the selections held by the injected
 * betting slip service. CheckMultipleValidityAndUpdateSelections drives the flow. It collects the
 * invalid selections with one reason, resets and re-flags each selection's IsMultipleFordidden,
 * then checks the product of the odds against the configured limits. The multiple stake is stored
 * separately for pre-live and live play, and the slip service's current mode picks which one is
 * used on every get or set.
 */
namespace Sport.Apps.Core.Services
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common.Extensions;
	using Vm;

	public class BettingSlipMultiService
	{
		protected readonly IBettingSlipService _bettingSlipService;
		private readonly IBettingSlipConfigurationService _bettingSlipConfigurationService;
		private readonly ISportOddsService _sportOddsService;
		private decimal _multipleStakePreLive;
		private decimal _multipleStakeLive;

		/// <summary>
		/// Decimal places GetMultipleOdds rounds the product to. For example, 1.234 × 1.5 = 1.851
		/// rounds to 1.85.
		/// </summary>
		protected virtual int RoundFraction
		{
			get { return 2; }
		}

		/// <summary>
		/// Reasons for which flagged selections are also added to the slip service's
		/// InvalidSingleSelectionsIds. This list is empty here, so nothing is added unless a
		/// subclass overrides it.
		/// </summary>
		protected virtual AppBettingSlipMultipleValidityVm.InvalidityReasonEnum[] InvalidityReasonsWithOverlay
		{
			get { return new AppBettingSlipMultipleValidityVm.InvalidityReasonEnum[] { }; }
		}

		public BettingSlipMultiService(IBettingSlipService bettingSlipService, IBettingSlipConfigurationService bettingSlipConfigurationService, ISportOddsService sportOddsService)
		{
			if (bettingSlipService == null)
				throw new ArgumentNullException("bettingSlipService");

			if (bettingSlipConfigurationService == null)
				throw new ArgumentNullException("bettingSlipConfigurationService");

			if (sportOddsService == null)
				throw new ArgumentNullException("sportOddsService");

			_bettingSlipService = bettingSlipService;
			_bettingSlipConfigurationService = bettingSlipConfigurationService;
			_sportOddsService = sportOddsService;
		}

		/// <summary>
		/// A stake entered while the slip is in pre-live mode is not seen in live mode, and the
		/// reverse.
		/// </summary>
		internal decimal MultipleStake
		{
			get { return _bettingSlipService.CurrentModeIsPreLive() ? _multipleStakePreLive : _multipleStakeLive; }
			set
			{
				if (_bettingSlipService.CurrentModeIsPreLive())
					_multipleStakePreLive = value;
				else
					_multipleStakeLive = value;
			}
		}

		internal bool MultipleIsAvailable()
		{
			// A multiple needs two or more selections on the slip.
			return _bettingSlipService.GetSelections().HasAtLeast(2);
		}

		internal AppBettingSlipMultipleValidityVm CheckMultipleValidityAndUpdateSelections()
		{
			var invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.None;
			var invalidSelections = GetInvalidForMultipleSelectionsWithTheReason(out invalidityReason);
			// Clears every flag first, so a selection that was fixed since the last check stops
			// being marked.
			foreach (var appSelectionBettingSlipVm in _bettingSlipService.GetSelections())
			{
				appSelectionBettingSlipVm.IsMultipleFordidden = false;
			}
			// With fewer than two selections nothing is flagged, although the reason found above
			// is still returned.
			if (MultipleIsAvailable())
			{
				foreach (var selection in invalidSelections)
				{
					selection.IsMultipleFordidden = true;

					// There is one reason for the whole slip, and it is applied to every flagged
					// selection, including single-only ones found under a key-conflict reason.
					if (InvalidityReasonsWithOverlay.Contains(invalidityReason))
					{
						_bettingSlipService.InvalidSingleSelectionsIds.Add(selection.Id);
					}
				}
			}

			var multipleOdds = GetMultipleOdds();

			// Zero odds come from an empty slip or a failed multiplication. The result then
			// carries only IsValid false, with no reason or limits.
			if (multipleOdds == decimal.Zero)
			{
				return new AppBettingSlipMultipleValidityVm(_sportOddsService) { IsValid = false };
			}

			// An odds-limit breach replaces any selection-based reason found earlier.
			if (multipleOdds < _bettingSlipConfigurationService.MinimumOddsLimit)
			{
				invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.MultipleOddsBelowLimit;
			}
			else if (multipleOdds > _bettingSlipConfigurationService.MaximumOddsLimit)
			{
				invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.MultipleOddsAboveLimit;
			}

			var isValid = (invalidityReason == AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.None);

			if (isValid)
			{
				foreach (var appSelectionBettingSlipVm in _bettingSlipService.GetSelections())
				{
					appSelectionBettingSlipVm.IsMultipleFordidden = false;
				}
			}

			return new AppBettingSlipMultipleValidityVm(_sportOddsService)
			{
				InvalidityReason = invalidityReason,
				IsValid = isValid,
				MinimumOddsLimit = _bettingSlipConfigurationService.MinimumOddsLimit,
				MaximumOddsLimit = _bettingSlipConfigurationService.MaximumOddsLimit
			};
		}

		internal decimal GetMultipleOdds()
		{
			// The selections are materialised once, so the checks and the aggregate below
			// enumerate the same set.
			var selections = _bettingSlipService.GetSelections().ToList();
			if (!selections.Any())
				return decimal.Zero;

			decimal result;

			try
			{
				// Multiplies every selection's odds, starting from 1, so 1.50 × 2.00 × 1.20 =
				// 3.60. A decimal overflow throws and is caught below, giving zero, which callers
				// treat as invalid.
				result = selections
					.Aggregate(decimal.One,
						(current, selectionViewModel) => current * selectionViewModel.Odds);
			}
			catch (Exception)
			{
				result = default(decimal);
			}

			return Math.Round(result, RoundFraction);
		}

		public bool GetCashOutStatus()
		{
			// Also true for an empty slip, since All returns true when there are no elements.
			return _bettingSlipService.GetSelections().All(s => s.IsAvailableForCashOut);
		}

		internal decimal GetMultiPotentialWinnings(bool taxed)
		{
			return _bettingSlipService.IsMultipleValid() ? CalculatePotentialWinnings(taxed) : decimal.Zero;
		}

		protected virtual decimal CalculatePotentialWinnings(bool taxed)
		{
			// With a stake of 10 and odds of 3.60 this gives 36.00. When taxed is set,
			// ComputeSliderTax(true, 36.00) is subtracted from it.
			var result = MultipleStake*GetMultipleOdds();
			if (taxed) result -= _bettingSlipService.ComputeSliderTax(true, result);
			return result;
		}

		/// <summary>
		/// Groups the selections by each non-empty key and by event id. A group with more than one
		/// member marks all its members. A selection can appear more than once, for example when it
		/// is single-only and also shares a key.
		/// </summary>
		internal virtual List<IAppSelectionBettingSlipVm> GetInvalidForMultipleSelectionsWithTheReason(out AppBettingSlipMultipleValidityVm.InvalidityReasonEnum invalidityReason)
		{
			invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.None;
			var invalidSelections = new List<IAppSelectionBettingSlipVm>();

			var currentBsSelections = _bettingSlipService.GetSelections();

			var selectionKeysInBs = new Dictionary<string, List<IAppSelectionBettingSlipVm>>();
			var selectionEventsInBs = new Dictionary<int, List<IAppSelectionBettingSlipVm>>();

			foreach (var selection in currentBsSelections)
			{
				// single only
				if (selection.IsSingleOnly)
				{
					invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.SomeSelectionsAreSingleOnly;
					invalidSelections.Add(selection);
				}

				// conflicting keys
				CheckSelectionKeyAndStoreThatKeyWithItsSelection(selectionKeysInBs, selection.Keys.Key1, selection);
				CheckSelectionKeyAndStoreThatKeyWithItsSelection(selectionKeysInBs, selection.Keys.Key2, selection);
				CheckSelectionKeyAndStoreThatKeyWithItsSelection(selectionKeysInBs, selection.Keys.Key3, selection);

				// conflicting event
				selectionEventsInBs.AppendValueToList(selection.EventId, selection);
			}

			// selections that share a key
			var invalidForMultipleConflictingKeydSelections = selectionKeysInBs
				.Where(kvp => kvp.Value.Count > 1)
				.SelectMany(kvp => kvp.Value)
				.ToList();

			// selections from within the same event
			var invalidForMultipleSameEventSelections = selectionEventsInBs
				.Where(kvp => kvp.Value.Count > 1)
				.SelectMany(kvp => kvp.Value)
				.ToList();


			// Key conflicts take priority over same-event ones, and both override single-only.
			// When keys conflict, same-event selections are not added.
			if (invalidForMultipleConflictingKeydSelections.Any())
			{
				invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.SomeSelectionsHaveConflictingKey;
				invalidSelections.AddRange(invalidForMultipleConflictingKeydSelections);
			}
			else if (invalidForMultipleSameEventSelections.Any())
			{
				invalidityReason = AppBettingSlipMultipleValidityVm.InvalidityReasonEnum.SomeSelectionsHaveConflictingEvent;
				invalidSelections.AddRange(invalidForMultipleSameEventSelections);
			}

			return invalidSelections;
		}

		private void CheckSelectionKeyAndStoreThatKeyWithItsSelection(IDictionary<string, List<IAppSelectionBettingSlipVm>> selectionKeysInBs, string key, IAppSelectionBettingSlipVm selection)
		{
			// Null or empty keys are skipped, so selections without that key are not grouped
			// together as conflicting.
			if (string.IsNullOrEmpty(key))
			{
				return;
			}

			selectionKeysInBs.AppendValueToList(key, selection);
		}
	}
}
