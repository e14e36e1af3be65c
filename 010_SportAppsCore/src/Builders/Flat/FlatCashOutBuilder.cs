using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Global.Core.Domains.Auth;
using static Sport.Apps.Core.Delegates.Delegate;
using Sport.Apps.Core.Calculators;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.CashOut;
using Sport.Apps.Core.Vm.Live;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Builders.Flat
{
	public class FlatCashOutBuilder : IFlatCashOutBuilder
	{
		private readonly ITranslationsService _translationsService;
		private readonly IUserContext _userContext;

		public FlatCashOutBuilder(ITranslationsService translationsService,
			IUserContext userContext)
		{
			_translationsService = translationsService;
			_userContext = userContext;
		}

		/// <summary>
		/// Update the app flatCashOutVm with the updated live scoreboards.
		/// This method is also reordering the flat lines to put the live bet details on top of their bet.
		/// </summary>
		/// <param name="flatCashOutVm"></param>
		/// <param name="updatedScoreboards"></param>
		public void UpdateLives(AppCashOutVm flatCashOutVm, Dictionary<int, LiteScoreboardVm> updatedScoreboards)
		{
			if (!updatedScoreboards.Any())
				return;

			// The count is taken once, so lines moved within the list are still visited, but a
			// line moved up to the cursor can be visited again; the Status check below keeps it
			// from being moved twice.
			var flatLinesInnerCount = flatCashOutVm.FlatLinesInner.Count;
			var insertPreviousCursor = -1;

			// We need to update each flat line relative to a live match, based on their matchId.
			// The first line is the title, so we start from the second one.
			for (var lineIndex = 1; lineIndex < flatLinesInnerCount; ++lineIndex)
			{
				var flatLine = flatCashOutVm.FlatLinesInner[lineIndex];

				// The details of a bet follow its slider: live details are moved right after it.
				if (flatLine is AppFlatCashOutSlider)
				{
					// Live details of this bet are moved to the position right after its slider,
					// ahead of its non-live details.
					insertPreviousCursor = lineIndex + 1;
					continue;
				}

				var cashOutBetDetail = flatLine as AppFlatCashOutBetDetail;

				// We try to detect if the betDetail or its playing live preLive match is live.
				if (cashOutBetDetail == null
				    || (!updatedScoreboards.TryGetValue(cashOutBetDetail.MatchId, out var liveScoreboardVm)
				        && (!cashOutBetDetail.IsPrelivePlayingLive
				            || !updatedScoreboards.TryGetValue(cashOutBetDetail.PreLivePlayingLiveMatchId,
					            out liveScoreboardVm))))
				{
					continue;
				}

				// Our line is live and was not previously.
				// We need so update its status and reorder the list.
				if (cashOutBetDetail.Status != CashOutBetDetailStatus.Live)
				{
					cashOutBetDetail.Status = CashOutBetDetailStatus.Live;
					// Moving from a later index to the cursor shifts the lines between them down
					// by one, so the lines after lineIndex keep their indexes.
					flatCashOutVm.FlatLinesInner.Move(lineIndex, insertPreviousCursor);
					// Update the cursor that is reserved to live bet.
					insertPreviousCursor += 1;
				}

				// Setting the liveMatchId field to redirect to the live match article on cashout line tap.
				cashOutBetDetail.LiveMatchId = liveScoreboardVm.LiveId;

				// We update the scores for the current cash out bet detail.
				var liteScoreboardVm =
					AppLiveLiteScoreVm.MapApiLiteScoreboardToAppLiveLiteScoreVmAsync(liveScoreboardVm,
						_translationsService);

				cashOutBetDetail.ShootoutScores = liteScoreboardVm.FlattenedShootoutScores;
				cashOutBetDetail.PeriodScores = liteScoreboardVm.FlattenedPeriodScores;
				cashOutBetDetail.ScorePeriodInformation = liteScoreboardVm.ScorePeriodInformation;
			}		
		}

		/// <summary>
		/// add items to the model from the api
		/// </summary>
		/// <param name="cashOutBets">Items to be added.</param>
		/// <param name="flatCashoutVm"></param>
		/// <param name="processCashOutAsync"></param>
		public void AddItems(List<CashOutBet> cashOutBets,
			AppCashOutVm flatCashoutVm,
			ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync)
		{
			// Bets are walked backwards and each bet's lines inserted backwards at index 1, so the
			// final order matches the input order, right under the title line.
			flatCashoutVm.CashOutBets.AddRange(cashOutBets);
			var i = cashOutBets.Count;
			while (i-- > 0)
			{
				var bet = cashOutBets[i];
				var flatLines = ConvertToFlat(bet, processCashOutAsync);
					
				// Throws on a duplicate bet id, as the map is keyed by bet id.
				flatCashoutVm.FlatLinesMap.Add(bet.Id, flatLines);

				var j = flatLines.Length;
				while (j-- > 0)
				{
					// Index 1 keeps the title line at index 0, which UpdateLives and
					// UpdateTitleCounter rely on.
					flatCashoutVm.FlatLinesInner.Insert(1, flatLines[j]);
				}
			}
		}

		/// <summary>
		/// replace item at the first found occurence of item which verifies keyToCompare
		/// </summary>
		/// <param name="cashOutBet"></param>
		/// <param name="flatCashoutVm"></param>
		/// <param name="processCashOutAsync"></param>
		public void ReplaceItem(CashOutBet cashOutBet,
			AppCashOutVm flatCashoutVm,
			ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync)
		{
			var updatedLines = ConvertToFlat(cashOutBet, processCashOutAsync);
			// Throws if the bet was never added, since the map indexer is used.
			var matchLinesToUpdate = flatCashoutVm.FlatLinesMap[cashOutBet.Id];

			// The map is updated before the length check, so on a length mismatch it holds lines
			// that are not in the displayed list.
			flatCashoutVm.FlatLinesMap[cashOutBet.Id] = updatedLines;

			// Lines are overwritten in place, which only works when the old and new bets have the
			// same number of lines.
			if (matchLinesToUpdate.Length != updatedLines.Length)
			{
				Mvx.Warning(
					"FlatCashOutBuilder: cannot update flat items as expected number is {0} but {1} received.",
					matchLinesToUpdate.Length, updatedLines.Length);
				return;
			}

			// Looking for the new bet slider state
			var oldBetSlider = matchLinesToUpdate[0] as AppFlatCashOutSlider;
			var newBetSlider = updatedLines[0] as AppFlatCashOutSlider;

			if (oldBetSlider == null || newBetSlider == null)
			{
				Mvx.Warning("FlatCashOutBuilder: expected AppFlatCashOutSlider wasn't found.");
				return;
			}

			// Must run before the new lines replace the old ones, since it reads the old slider's
			// state.
			RestoreSliderState(oldBetSlider, newBetSlider, cashOutBet);

			// The old slider's index is found once; the bet's lines are contiguous, so the
			// following indexes hold its details.
			var flatLineIndex = flatCashoutVm.FlatLinesInner.IndexOf(oldBetSlider);

			foreach (var t in updatedLines)
			{
				flatCashoutVm.FlatLinesInner[flatLineIndex] = t;
				flatLineIndex++;
			}
		}

		/// <summary>
		/// removei tem at the first found occurence of item which verifies keyToCompare
		/// </summary>
		/// <param name="stakeId">matchId of the bet the Selection is related to</param>
		/// <param name="flatCashoutVm"></param>
		public void RemoveItem(int stakeId, AppCashOutVm flatCashoutVm)
		{
			// Throws if the id is unknown; the lines are removed by reference from the displayed
			// list.
			foreach (var flatLine in flatCashoutVm.FlatLinesMap[stakeId])
			{
				flatCashoutVm.FlatLinesInner.Remove(flatLine);
			}

			flatCashoutVm.FlatLinesMap.Remove(stakeId);
		}

		public void InitFlatModel(AppCashOutVm flatCashOutVm, string bannerUrl)
		{
			flatCashOutVm.CashOutBets.Clear();
			flatCashOutVm.CashOutStates.Clear();
			flatCashOutVm.FlatLinesMap.Clear();
			
			flatCashOutVm.FlatLinesInner.Clear();

			// The title line is always at index 0 after init; the other methods start counting
			// after it.
			flatCashOutVm.FlatLinesInner.Add(new AppFlatCashOutTitle
			{
				BannerUrl = bannerUrl
			});
		}

		public void UpdateSecondaryControls(AppCashOutVm flatCashOutVm, int nbBetsForCashout)
		{
			UpdateTitleCounter(flatCashOutVm, nbBetsForCashout);
			ToggleNoBetsLine(flatCashOutVm, nbBetsForCashout);
		}


		private void UpdateTitleCounter(AppCashOutVm flatCashOutVm, int nbBetsForCashout)
		{
			// The title is only updated when it is still the first line.
			if ((flatCashOutVm.FlatLinesInner.FirstOrDefault()) is AppFlatCashOutTitle title)
			{
				title.CashOutBetsCount = nbBetsForCashout;
			}
		}

		private void ToggleNoBetsLine(AppCashOutVm flatCashoutVm, int nbBetsForCashout)
		{
			// The no-bets line is only ever added at the end, so only the last line is checked,
			// which prevents adding it twice.
			var lastLineIndex = flatCashoutVm.FlatLinesInner.Count - 1;

			if (lastLineIndex < 0)
				return;
			
			
			var isLastLineAppFlatCashOutNoBets = flatCashoutVm.FlatLinesInner[lastLineIndex] is AppFlatCashOutNoBets;

			if (nbBetsForCashout == 0)
			{
				if (!isLastLineAppFlatCashOutNoBets)
					// Add a line saying that there is no bet available
					flatCashoutVm.FlatLinesInner.Add(new AppFlatCashOutNoBets(_userContext.Authenticated));
			}
			else
			{
				if (isLastLineAppFlatCashOutNoBets)
					// Remove the line since we have at least one bet available
					flatCashoutVm.FlatLinesInner.RemoveAt(lastLineIndex);
			}
		}

		private AppFlatLine[] ConvertToFlat(CashOutBet cashOutBet,
			ExecuteActionAsync<PlaceCashOutModel> processCashoutAsync)
		{
			var result = new List<AppFlatLine>();
				
			// We put the slider first
			var flatCashOutSlider = CreateAppFlatCashOutSlider(cashOutBet, processCashoutAsync);
			result.Add(flatCashOutSlider);

			/*
			 * We add the CashOutBetDetails
			 * We order them by status (lives first)
			 */
			var cashOutBetDetailsVms =
				cashOutBet.Details.Select(CreateCashoutBetDetails)
					.OrderByDescending(x => x.Status);
			result.AddRange(cashOutBetDetailsVms);

			return result.ToArray();
		}

		private AppFlatCashOutSlider CreateAppFlatCashOutSlider(CashOutBet cashOutBetVm,
			ExecuteActionAsync<PlaceCashOutModel> processCashoutAsync)
		{
			var betType = GetBetType(cashOutBetVm);
			return new AppFlatCashOutSlider
			{
				Id = cashOutBetVm.Id,
				IsLive = cashOutBetVm.IsLive,
				IsPreliveOnLive = cashOutBetVm.IsPreliveOnLive,
				ProcessCashOut = processCashoutAsync,
				StakeAmount = cashOutBetVm.Stake,
				MaxCashOutAmount = cashOutBetVm.MaximumCashOutable,
				MinCashOutAmount = cashOutBetVm.MinimumCashOutable,
				CashOutAmount = cashOutBetVm.MaximumCashOutable,
				Date = cashOutBetVm.Date,
				Reference = cashOutBetVm.Reference,
				InitialSliderCashOutAmount = cashOutBetVm.MaximumCashOutable,
				BetType = betType,
				PotentialWinnings = cashOutBetVm.PotentialWinnings,
				IsPartialCashoutAllowed = cashOutBetVm.IsPartialCashoutAllowed && !cashOutBetVm.IsSuspended,
				HasDonePartialCashout = cashOutBetVm.HasDonePartialCashout,
				IsSuspended = cashOutBetVm.IsSuspended
			};
		}

		private AppFlatCashOutBetDetail CreateCashoutBetDetails(CashOutBetDetails betDetail)
		{
			// We need to build the selectionlabel the special way since we need an another style for the odds only.
			var formattedSelectionLabel =
				$"{betDetail.SelectionResources.SelectionLabel} ({SportTranslationKeys.OddsWithSemicolon.Translate()} {betDetail.Odds})";

			return new AppFlatCashOutBetDetail
			{
				SportId = betDetail.SelectionResources.Sport.Id,
				MatchId = betDetail.MatchId,
				IsPrelivePlayingLive = betDetail.IsPrelivePlayingLive,
				PreLivePlayingLiveMatchId = betDetail.PreLivePlayingLiveMatchId,
				CompetitionLabel = $"{betDetail.SelectionResources.Sport.Name} - {betDetail.SelectionResources.CompetitionLabel}",
				MatchName = betDetail.SelectionResources.EventLabel,
				MarketLabel = betDetail.SelectionResources.MarketLabel + " :",
				SelectionLabelWithOdds = formattedSelectionLabel,
				IsWin = betDetail.EndedBetDetailInfo != null && betDetail.EndedBetDetailInfo.Result == BetDetailResult.Win,
				KickOffDate = betDetail.EventDate.ToString("dddd dd MMMM - H:mm"),
				Status = betDetail.EndedBetDetailInfo != null
					? CashOutBetDetailStatus.Ended
					: CashOutBetDetailStatus.PreLive
			};
		}

		private string GetBetType(CashOutBet cashOutBet)
		{
			var numberOfStakes = cashOutBet.Details.Count();
			// For example, three details give the multiple label followed by "(3 stakes)" in the
			// translated wording; a single detail gives the line-bet label.
			var betType = numberOfStakes > 1 ? $"{SportTranslationKeys.MultipleBetTypeCashOutBetCard.Translate()} ({numberOfStakes} {SportMobileTranslationKeys.TimelineEvent_Stakes.Translate().ToLower()})" : SportTranslationKeys.LineBetTypeCashOutBetCard.Translate();
			return betType;
		}

		private void RestoreSliderState(AppFlatCashOutSlider oldSliderLine, AppFlatCashOutSlider newSliderLine, CashOutBet cashOutBetUpdated)
		{
			// The old slider visibility is kept only where a slider can be used at all.
			if (!newSliderLine.IsSuspended && newSliderLine.IsPartialCashoutAllowed)
				newSliderLine.DisplayCashOutSlider = oldSliderLine.DisplayCashOutSlider;
			
			// Coming out of suspension, the amount resets to the new maximum rather than a stale
			// chosen value.
			if (oldSliderLine.IsSuspended)
			{
				newSliderLine.CashOutAmount = newSliderLine.MaxCashOutAmount;
			}
			else if (IsOfferChanged(newSliderLine, oldSliderLine))
			{
				// When stake or limits changed, the amount is recomputed from the stake the user
				// had chosen to withdraw.
				newSliderLine.CashOutAmount = CashOutCalculator.GetCashOutAmountUpdated(
					oldSliderLine.StakeToWithdraw, oldSliderLine.StakeAmount, cashOutBetUpdated);
			}
			else
			{
				// With an unchanged offer, the user's chosen amount is kept as is.
				newSliderLine.CashOutAmount = oldSliderLine.CashOutAmount;
			}
		}
		
		private bool IsOfferChanged(AppFlatCashOutSlider newCashOutBet, AppFlatCashOutSlider oldCashOutBet) =>
			newCashOutBet.StakeAmount != oldCashOutBet.StakeAmount ||
			newCashOutBet.MaxCashOutAmount != oldCashOutBet.MaxCashOutAmount ||
			newCashOutBet.MinCashOutAmount != oldCashOutBet.MinCashOutAmount;
	}
}
