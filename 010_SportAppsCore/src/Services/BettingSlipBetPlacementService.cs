/*
 * Builds one bet placement request from the current betting slip, sends it to the sport API and
 * returns the result as a view model. PlaceBetAsync first refreshes the slip's multiple validity
 * and boost, then runs PreCheckError, which can stop the placement early. It then takes the
 * simple, multiple and system stakes either from the slider or from the slip's own multiple and
 * system settings. Pre-live requests are sent straight to the API. Live requests are checked first
 * and sent after the delay the check returns. Each API result goes through
 * EnsureBetResultApiIsConsistent before the view model is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.WebApi;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Services
{
	/// <summary>
	/// Executes the bet placement
	/// </summary>
	internal class BettingSlipBetPlacementService
	{
		private readonly ISportApiClientProxy _sportApiClientProxy;
		private readonly IBettingSlipService _bettingSlipService;

		public BettingSlipBetPlacementService(IBettingSlipService bettingSlipService, ISportApiClientProxy sportApiClientProxy)
		{
			_bettingSlipService = bettingSlipService;
			_sportApiClientProxy = sportApiClientProxy;
		}

		#region Bet Placement

		/// <summary>
		/// Places the bet
		/// </summary>
		/// <returns>The object result containing the bets processing summary</returns>
		public async Task<AppBetPlacementResultVm> PlaceBetAsync(CancellationToken cancellationToken)
		{
			// Recomputed before the pre-check and before GetMultipleValidity and
			// GetMultipleBoostSnapshot are read further down.
			_bettingSlipService.ComputeMultipleValidity();
			_bettingSlipService.ComputeMultipleBoost();
			// Also decides whether the slip is live; a non-null result ends the placement without
			// any API call.
			var preCheckError = PreCheckError(out var isLivePlacement);
			if (preCheckError != null)
			{
				return preCheckError;
			}

			// build the bet placement request
			decimal? newRequestSimpleStake = null;
			// A zero stake, a null code or a zero count means no multiple or system bet is
			// requested.
			decimal requestMultipleStake = 0;
			decimal requestSystemStake = 0;
			string requestSystemCode = null;
			int requestSystemBetsCount = 0;

			var activeMultiBoostId = 0;

			var multipleValidityVm = _bettingSlipService.GetMultipleValidity();
				var currentSystemStake = _bettingSlipService.GetSystemsStake();


            // Materialized once so the request and the returned result refer to the same list of
            // selections.
            var selectionsPlaced = _bettingSlipService.GetSelections().ToList();

			//Try to place the slider bet
            if (_bettingSlipService.IsSliderActive)
            {
	            var sliderSTake = _bettingSlipService.GetSliderStake();
	            var currentSliderSystem = _bettingSlipService.SliderCurrentSystemCombination;
	            // Reset from null to zero so that, when the slider is on a multiple or a system,
	            // each selection in the request carries a zero simple stake instead of its own.
	            newRequestSimpleStake = 0;
	            // Only the codes "simple" and "multi" are special; any other slider code is sent
	            // as a system code with its combination count.
	            if (currentSliderSystem.Code == "simple")
	            {
		            //Slider on simple
		            newRequestSimpleStake = sliderSTake;
	            }
	            else if (currentSliderSystem.Code == "multi")
	            {
		            requestMultipleStake = sliderSTake;
	            }
	            else
	            {
		            requestSystemStake = sliderSTake;
		            requestSystemCode = currentSliderSystem.Code;
		            requestSystemBetsCount = currentSliderSystem.NumberOfCombinaisons;
	            }
            }
            else
            {
	            if (multipleValidityVm.IsValid)
	            {
		            // add multiple bet
		            requestMultipleStake = _bettingSlipService.GetMultipleStake();
	            }

	            var currentSelectedSystem = _bettingSlipService.GetSelectedSystem();
	            // A system bet is only added when it has a positive stake and a system is
	            // selected among those offered; otherwise system fields stay zero or null.
	            if (currentSystemStake > 0 && currentSelectedSystem != null && _bettingSlipService.SystemIsAvailable())
	            {
		            // add system bet
		            requestSystemStake = currentSystemStake;
		            requestSystemCode = currentSelectedSystem.Code;
		            requestSystemBetsCount = currentSelectedSystem.NumberOfCombinaisons;
	            }
            }

			//Multi boost
			var multipleBoost = _bettingSlipService.GetMultipleBoostSnapshot();
			if (multipleBoost != null && multipleBoost.HasBonus)
			{
				activeMultiBoostId = multipleBoost.Id;
			}

            // Slider off: each selection keeps its own SimpleStake. Slider on "simple": all
            // selections share the slider stake. Slider on a multiple or system: all get zero.
            var selectionsInBet = selectionsPlaced.Select(s => new SelectionInBs { Id = s.Id, Odds = s.Odds, Stake = newRequestSimpleStake ?? s.SimpleStake, Handicap = s.Handicap});

			var placeBetRequest = new BettingSlipVm
			{
				IsLive = isLivePlacement,
				MultipleStake = requestMultipleStake,
				SystemStake = requestSystemStake,
				SystemCode = requestSystemCode,
				NumberOfSystemStake = requestSystemBetsCount,
                Selections = selectionsInBet.ToArray(),
				AppliedMultipleBetBoostId = activeMultiBoostId
			};

			if(isLivePlacement) return await LivePlacement(placeBetRequest, selectionsPlaced, cancellationToken);
			return await PrelivePlacement(placeBetRequest, selectionsPlaced, cancellationToken);
		}

		private async Task<AppBetPlacementResultVm> PrelivePlacement(BettingSlipVm placeBetRequest, IEnumerable<IAppSelectionBettingSlipVm> selectionsPlaced, CancellationToken cancellationToken)
		{
			var betResultApi = await _sportApiClientProxy.PlaceBetAsync(placeBetRequest, cancellationToken);

			EnsureBetResultApiIsConsistent(ref betResultApi);

			return CreateAppBetPlacementResultVm(betResultApi, selectionsPlaced);
		}

		private async Task<AppBetPlacementResultVm> LivePlacement(BettingSlipVm placeBetRequest, IEnumerable<IAppSelectionBettingSlipVm> selectionsPlaced, CancellationToken cancellationToken)
		{
			var resultCheck = await _sportApiClientProxy.CheckLiveAsync(placeBetRequest, cancellationToken);

			EnsureBetResultApiIsConsistent(ref resultCheck);

			// The check result can be used here without a null test because a null was already
			// replaced by the default result.
			if (resultCheck.ErrorCodeApi != BetErrorCodeApi.Ok)
			{
				return CreateAppBetPlacementResultVm(resultCheck, selectionsPlaced);
			}

			// The encrypted value from the live check is sent back with the placement request.
			placeBetRequest.EncryptedDate = resultCheck.EncryptedDate;
			// Delay is in seconds, so a Delay of 5 waits 5000 ms. ContinueWith with an async
			// lambda yields a task of a task: this await unwraps the outer one and the await below
			// gets the BetResultApi.
			var resultApi = await Task.Delay(resultCheck.Delay * 1000, cancellationToken)
				.ContinueWith(async t => await PlaceBetAsync(placeBetRequest), cancellationToken);
			return CreateAppBetPlacementResultVm(await resultApi, selectionsPlaced);
		}

		/// <summary>
		/// Swaps a null API response for BetResultApi.GetBetResultApiDefault(), so callers can read
		/// ErrorCodeApi and build the view model without null checks.
		/// </summary>
		private static void EnsureBetResultApiIsConsistent(ref BetResultApi betResultApi)
		{
			if (betResultApi == null)
			{
				betResultApi = BetResultApi.GetBetResultApiDefault();
			}
		}

		private async Task<BetResultApi> PlaceBetAsync(BettingSlipVm placeBetRequest)
		{
			BetResultApi betResultApi;
			// Runs under its own DefaultTimeout token rather than the caller's token; the source
			// is disposed once the call returns.
			using (var cts = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout))
			{
				betResultApi = await _sportApiClientProxy.PlaceBetAsync(placeBetRequest, cts.Token);
			}

			EnsureBetResultApiIsConsistent(ref betResultApi);
			return betResultApi;
		}

		private AppBetPlacementResultVm CreateAppBetPlacementResultVm(BetResultApi betResult, IEnumerable<IAppSelectionBettingSlipVm> selections)
		{
			var placementResult =  new AppBetPlacementResultVm(betResult)
			{
				SelectionBettingPlaced = selections
			};
			// Applied to every result built from an API response; failures from
			// CreateBetPlacementFailedResult skip it.
			placementResult.HandleSecondChance();
			return placementResult;
		}
		
		private AppBetPlacementResultVm PreCheckError(out bool isLive)
		{
			// Left false on every early failure, so isLive only matters when null is returned.
			isLive = false;
			if (!_bettingSlipService.IsUserContextAuthenticated())
			{
				return CreateBetPlacementFailedResult(BetErrorCodeApi.WrongUser);
			}
            if (_bettingSlipService.GetNumberOfSelections() == 0)
            {
                return CreateBetPlacementFailedResult(BetErrorCodeApi.NoBetToPlace);
            }

            if (_bettingSlipService.GetTotalStake() <= 0)
            {
                return CreateBetPlacementFailedResult(BetErrorCodeApi.WrongStake);
            }
            isLive = !_bettingSlipService.CurrentModeIsPreLive();
            // && binds tighter than ||: live mode needs every selection live, and pre-live mode
            // allows none. A mixed slip fails in either mode. An empty slip never reaches this
            // point.
            if (isLive && !_bettingSlipService.GetSelections().All(s => s.IsLive) || 
                !isLive && _bettingSlipService.GetSelections().Any(s => s.IsLive))
            {
                return CreateBetPlacementFailedResult(BetErrorCodeApi.InvalidBet);
            }

            return null;
		}

		private static AppBetPlacementResultVm CreateBetPlacementFailedResult(BetErrorCodeApi errorCodeApi)
        {
            return new AppBetPlacementResultVm(new BetResultApi(errorCodeApi));
        }
		#endregion


	}
}
