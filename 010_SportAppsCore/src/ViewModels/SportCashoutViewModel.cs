/*
 * Drives the cash-out screen: it loads the user's cash-out offers into AppCashOutVm, reloads them
 * on start, login and logout, and runs the confirm-then-place flow for one cash-out. Loading and
 * ProcessCashOut both take the shared semaphore, and the ShouldStopUpdates and IsLoadingData flags
 * make overlapping loads return early. A placement goes from ProcessCashOut to a yes/no dialog,
 * then through DialogCallback to ProceedCashOutConfirmedAsync, the server call and
 * HandleCashoutResponse. The pending request is kept in _lastCashoutPlacementRequest across those
 * steps. OK dialogs and a No answer end in ProceedCashOutFinishedAsync, which lifts the update
 * stop and asks for a balance update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Apps.Core.Helpers;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Log;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;

using Global.Core;
using Global.Core.Events;
using Global.Core.Infrastructure;

using MvvmCross.Plugins.Messenger;

using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Calculators;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Statistics;
using Sport.Apps.Core.ViewModels.CashOut;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.CashOut;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model.Shared;

using CurrencyExtensions = Global.Core.Helpers.CurrencyExtensions;
using Logger = Apps.Core.Infrastructure.Logger;

namespace Sport.Apps.Core.ViewModels
{
	public class SportCashoutViewModel : SportBaseViewModelWithTimer
	{
		private readonly ISportApiClientProxy _sportApiClientProxy;
		protected readonly ITranslationsService TranslationsService;

		private readonly ICashOutBuilder _cashOutBuilder;
		/// <summary>
		/// Shared by Loading and ProcessCashOut, so a reload cannot clear and rebuild the offer
		/// collections while a confirmation dialog is being prepared, and the reverse.
		/// </summary>
		private readonly SecureSemaphoreSlim _semaphoreSlim = new SecureSemaphoreSlim();
		private readonly MvxInteraction<CashoutConfirmationOk> _cashoutOkInteraction = new MvxInteraction<CashoutConfirmationOk>();
		/// <summary>
		/// Set while a load runs and from the moment a confirmation dialog is raised until a dialog
		/// callback or an error resets it. While it is true, Loading returns without doing
		/// anything.
		/// </summary>
		private bool _shouldStopUpdates;

		private MvxSubscriptionToken _loginSubscriptionToken;
		private MvxSubscriptionToken _logoutSubscriptionToken;
		private MvxSubscriptionToken _cashoutNoBetsClickSubscriptionToken;
		private MvxSubscriptionToken _cashoutMatchClickedSubscription;

		private readonly ILogger _logger;
		/// <summary>
		/// The request waiting for the user's answer. It is read back by
		/// ProceedCashOutConfirmedAsync, rewritten with new amounts on OfferChanged and cleared
		/// only after a successful cash-out.
		/// </summary>
		private PlaceCashOutModel _lastCashoutPlacementRequest;
		private readonly IContentPageService _contentPageService;

		public string BannerContentPage { get; set; }

		private readonly MvxInteraction<CashoutConfirmationYesNo> _cashoutYesNoInteraction = new MvxInteraction<CashoutConfirmationYesNo>();

		private bool _isProcessingCashout;
		private string _cashOutInProgressText;

		public IMvxInteraction<CashoutConfirmationOk> CashoutOkInteraction
		{
			get { return _cashoutOkInteraction; }
		}

		public IMvxInteraction<CashoutConfirmationYesNo> CashoutYesNoInteraction
		{
			get { return _cashoutYesNoInteraction; }
		}

		public AppCashOutVm AppCashOutVm { get; private set; }

		public override int RefreshDelayInMilliSeconds
		{
			// Converts the configured seconds into milliseconds for the timer, so a setting of 5
			// gives 5000.
			get { return (SportUserContext.AutoRefreshTimeInSecondsCashOut) * 1000; }
		}

		public bool IsProcessingCashout
		{
			get
			{
				return _isProcessingCashout;
			}
			set
			{
				SetProperty(ref _isProcessingCashout, value);
			}
		}

		public string CashOutInProgressText
		{
			get { return _cashOutInProgressText; }
			private set { SetProperty(ref _cashOutInProgressText, value); }
		}

		public bool ShouldStopUpdates
		{
			get
			{
				return _shouldStopUpdates;
			}

			private set
			{
				SetProperty(ref _shouldStopUpdates, value);
			}
		}

		public SportCashoutViewModel(
			ISportUserContext sportUserContext,
			ISportApiClientProxy sportApiClientProxy,
			ITranslationsService translationsService,
			ICashOutBuilder cashOutBuilder,
			ILogger logger,
			IContentPageService contentPageService
			)
			: base(sportUserContext)
		{
			_sportApiClientProxy = sportApiClientProxy;
			TranslationsService = translationsService;
			_cashOutBuilder = cashOutBuilder;
			_logger = logger;
			_contentPageService = contentPageService;

			// The tokens are kept in fields so UnsubscribeAll can remove each subscription when
			// the view model is cleaned up or disposed.
			_logoutSubscriptionToken = Messenger.AsyncSubscribeOnMainThread<LoggedOut>(HandleLoggedOut);
			_loginSubscriptionToken = Messenger.AsyncSubscribeOnMainThread<LoggedIn>(HandleLoggedIn);
			_cashoutNoBetsClickSubscriptionToken = Messenger.SubscribeOnMainThread<CashOutNoBetsClickMessage>(HandleCashOutNoBetsClick);
			_cashoutMatchClickedSubscription = Messenger.AsyncSubscribeOnMainThread<CashOutMatchClickedMessage>(HandleCashOutMatchClick);

			AppCashOutVm = new AppCashOutVm();

			IsBettingSlipVisible = false;
			// The flag is set so the list is reloaded each time the screen is shown again.
			IsForceRefreshOnVisible = true;
		}

		/// <summary>
		/// Sends the user to the calendar when they have no bets to cash out, and publishes a
		/// filters-state message so the target screen updates its filters.
		/// </summary>
		private void HandleCashOutNoBetsClick(CashOutNoBetsClickMessage message)
		{
			ShowViewModel<SportCalendarViewModel>();

			Messenger.Publish(new FiltersStateChangedMessage(this, true));
		}

		private async Task HandleCashOutMatchClick(CashOutMatchClickedMessage message)
		{
			// A match with a live id opens the live page. Otherwise the pre-live page is opened
			// with the plain match id.
			if (message.LiveMatchId != null)
			{
				await NavigateToLive(message.LiveMatchId.Value);
			}
			else
			{
				await NavigateToPreLive(message.MatchId);
			}
		}

		/// <summary>
		/// Login and logout both force a full reload, because the offers depend on who is signed
		/// in. When signed out, the list is rebuilt with no server data.
		/// </summary>
		private Task HandleLoggedIn(LoggedIn message)
		{
			return Loading(true);
		}

		private Task HandleLoggedOut(LoggedOut message)
		{
			return Loading(true);
		}

		protected override Task StartAsync()
		{
			return Loading(true);
		}

		public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
		{
			// This guard stops both timer reloads and overlapping reloads. It also stops reloads
			// while a cash-out dialog is open, because ProcessCashOut leaves ShouldStopUpdates set
			// until the dialog is answered.
			if (ShouldStopUpdates || IsLoadingData)
			{
				Mvx.Trace("CASHOUT: skipped loading due to ShouldStopUpdates. ShouldStopUpdates " + ShouldStopUpdates + " IsLoadingData " + IsLoadingData);
				return;
			}

			OnEventDataLoadingStarted(null);

			try
			{
				ShouldStopUpdates = true;
				IsLoadingData = true;

				if (await _semaphoreSlim.WaitAsync())
				{
					CashOutUpdateVm cashOutUpdateVm = null;

					// The open sliders must be recorded before the collections are cleared below,
					// or their user-chosen amounts would be lost when the list is rebuilt.
					var cashoutWithOpenSliders = GetCashoutWithOpenSliders();

					AppCashOutVm.CashOutBets.Clear();
					AppCashOutVm.CashOutStates.Clear();
					AppCashOutVm.FlatLinesMap.Clear();
					AppCashOutVm.FlatLinesInner.Clear();

					// The banner page is fetched only while it is still null. After that, every
					// reload reuses the cached value.
					if (BannerContentPage == null)
					{
						BannerContentPage = await ExecuteAsync(ct => _contentPageService.GetCashoutBannerPageAsync(ct), false, true);
					}

					_cashOutBuilder.InitVms(AppCashOutVm, BannerContentPage);

					if (SportUserContext.Authenticated)
					{
						// The loading bar is shown only when both flags are set. For example,
						// showsLoadingBar true with forceRefresh false gives false.
						var shouldDisplayLoadingBar = showsLoadingBar && forceRefresh;

						// The request is made with an empty state list, so the server returns the
						// full current set of offers rather than changes to known ones.
						cashOutUpdateVm = await ExecuteAsync(ct => _sportApiClientProxy.RefreshStakesToCashoutAsync(new List<CashOutState>(), ct, forceRefresh), false, shouldDisplayLoadingBar);
					}

					// When the user is not authenticated, cashOutUpdateVm is still null at this
					// point and is passed on as null.
					await UpdateVmData(cashOutUpdateVm, cashoutWithOpenSliders);

					RaisePropertyChanged(() => AppCashOutVm);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.Handle(ex);
			}
			finally
			{
				// The flags are always reset here, even after an exception, so a failed load does
				// not block later reloads.
				OnEventDataLoadingDone(null);
				_semaphoreSlim.Release();
				ShouldStopUpdates = false;
				IsLoadingData = false;
			}
		}

		private Dictionary<int, decimal> GetCashoutWithOpenSliders()
		{
			// Returns null when AppCashOutVm or its FlatLines is null. If two open sliders share
			// the same Id, ToDictionary throws, and the error reaches the catch block in Loading.
			var cashoutWithOpenSliders = AppCashOutVm?.FlatLines?
				.Select(x => x as AppFlatCashOutSlider)
				.Where(x => x?.DisplayCashOutSlider ?? false)
				.ToDictionary(cashoutWithOpenSlider => cashoutWithOpenSlider.Id, (cashoutWithOpenSlider) => cashoutWithOpenSlider.CashOutAmount);
			return cashoutWithOpenSliders;
		}

		/// <summary>
		/// Used as the per-offer cash-out action handed to the builder in UpdateVmData. It only
		/// raises the confirmation dialog, and the actual placement waits for the dialog callback.
		/// </summary>
		public async Task ProcessCashOut(PlaceCashOutModel cashoutPlacementRequest)
		{
			if (cashoutPlacementRequest == null)
			{
				OnErrorViewState();
				return;
			}

			try
			{
				if (await _semaphoreSlim.WaitAsync())
				{
					// Updates are stopped before the dialog is raised, so a timer reload cannot
					// rebuild the offers the user is confirming. A dialog callback or
					// OnErrorViewState lifts the stop again.
					ShouldStopUpdates = true;

					_lastCashoutPlacementRequest = cashoutPlacementRequest;

					var cashBackWarningMessage = GetCashBackWarningMessage(cashoutPlacementRequest);

					var confirmation = new CashoutConfirmationYesNo
					{
						Title = SportMobileTranslationKeys.SportMobileBet_Message.Translate().ToUpper(),
						Text = string.Format(SportMobileTranslationKeys.YouAreAboutCashoutWithInitialStake.Translate(),
							CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.CashOutAmount),
							CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.StakeAmountWithdrawn)),
						WarningText = cashBackWarningMessage,
						Callback = DialogCallback
					};

					_cashoutYesNoInteraction.Raise(confirmation);
				}
			}
			catch (Exception ex)
			{
				OnErrorViewState();
				ErrorHandler.Handle(ex);
			}
			finally
			{
				_semaphoreSlim.Release();
			}
		}

		/// <summary>
		/// Runs after the user answers Yes, either to the first confirmation, to the changed-offer
		/// dialog or to the error dialog's Continue button. In each case it places whatever request
		/// is currently stored in _lastCashoutPlacementRequest.
		/// </summary>
		private async Task ProceedCashOutConfirmedAsync()
		{
			try
			{
				try
				{
					var cashoutPlacementRequest = _lastCashoutPlacementRequest;

					if (cashoutPlacementRequest == null)
					{
						OnErrorViewState(errorToLog: "SportCashoutViewModel: cashout placement request is empty.");
						return;
					}

					CashOutInProgressText = string.Format(SportMobileTranslationKeys.CashoutInProgress.Translate(),
						CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.CashOutAmount),
						CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.StakeAmountWithdrawn));

					IsProcessingCashout = true;

					// The current offer states are sent along with the request. An empty list is
					// sent when there is no view model.
					cashoutPlacementRequest.States = AppCashOutVm != null ? AppCashOutVm.CashOutStates : new List<CashOutState>();

					var cashOutResultVm = await ExecuteAsync(ct => _sportApiClientProxy.PlaceCashOutAsync(cashoutPlacementRequest, ct), false, true);

					// A null result is treated as a failure and shows the error dialog. The offer
					// list is not refreshed in that case.
					if (cashOutResultVm == null)
					{
						OnErrorViewState();
						return;
					}

					IsProcessingCashout = false;

					await HandleCashoutResponse(cashOutResultVm, cashoutPlacementRequest);
				}
				catch (Exception ex)
				{
					OnErrorViewState();
					ErrorHandler.Handle(ex);
				}
			}
			finally
			{
				IsProcessingCashout = false;
			}
		}

		/// <summary>
		/// Every result is turned into a dialog or an error view, and the offer list is then
		/// refreshed from the update in the response. The OfferChanged branches that return early
		/// skip that refresh.
		/// </summary>
		private async Task HandleCashoutResponse(CashOutResultVm cashOutResultVm, PlaceCashOutModel cashoutPlacementRequest)
		{
			try
			{
				switch (cashOutResultVm.Result)
				{
					case CashOutResult.Success:
						_cashoutOkInteraction.Raise(new CashoutConfirmationOk
						{
							Text = string.Format(SportMobileTranslationKeys.MobCashOutSuccessMesgNew.Translate(),
							CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.CashOutAmount),
							CurrencyExtensions.FormatAmountWithDevise(cashoutPlacementRequest.StakeAmountWithdrawn)),
							CloseText = SportTranslationKeys.PopUpBtnClose.Translate(),
							ShowSuccessMessage = true,
							Callback = async x => await ProceedCashOutFinishedAsync()
						});
						// The ongoing-bet count is reduced by one only for a total cash-out. A
						// partial cash-out leaves the bet open.
						if (_lastCashoutPlacementRequest.IsTotalCashOut)
						{
							Messenger.Publish(new OngoingBetChangedMessage(this, -1));
						}
						_lastCashoutPlacementRequest = null;
						break;
					case CashOutResult.Error:
						OnErrorViewState();
						break;
					case CashOutResult.NotAvailableAnymore:
						_cashoutOkInteraction.Raise(new CashoutConfirmationOk
						{
							Text = SportMobileTranslationKeys.SorryCashoutIsNotAvailableAnymore.Translate(),
							Callback = async x => await ProceedCashOutFinishedAsync()
						});
						break;
					case CashOutResult.OfferChanged:
						CashOutElementsUpdated cashOutUpdate;
						// The update for the placed stake is looked up by StakeId. If it is
						// missing or null, the server answer is treated as inconsistent and shown
						// as an error.
						bool isUpdateFound = cashOutResultVm.CashOutUpdateVm.UpdatedCashOutBets.TryGetValue(cashoutPlacementRequest.StakeId, out cashOutUpdate);

						if (!isUpdateFound || cashOutUpdate == null)
						{
							OnErrorViewState(errorToLog: "SportCashoutViewModel: inconsistent server data. The status is OfferChanged but no updates received for the bet.");
							return;
						}

						var previousOffer = AppCashOutVm.CashOutBets.FirstOrDefault(x => x.Id == cashoutPlacementRequest.StakeId);

						if (previousOffer == null)
						{
							OnErrorViewState(errorToLog: "SportCashoutViewModel: OfferChanged can't find offers to calculate updated value.");
							return;
						}

						// The new amount is computed from the withdrawn stake, the stake of the
						// bet as last shown and the server's update. The stake to withdraw is then
						// derived from the updated stake, the maximum cashable amount and that new
						// amount.
						decimal newCashOutAmount = CashOutCalculator.GetCashOutAmountUpdated(cashoutPlacementRequest.StakeAmountWithdrawn, previousOffer.Stake, cashOutUpdate);
						decimal newStakeToWithdrawValue = CashOutCalculator.GetStakeToWithdrawValue(cashOutUpdate.Stake, cashOutUpdate.MaximumCashOutable, newCashOutAmount);

						// Written into the pending request so a Yes on the next dialog places the
						// adjusted amounts; the dialog still tells the amount asked before.
						decimal previousCashOutAmount = cashoutPlacementRequest.CashOutAmount;
						_lastCashoutPlacementRequest.CashOutAmount = newCashOutAmount;
						_lastCashoutPlacementRequest.StakeAmountWithdrawn = newStakeToWithdrawValue;

						var confirmation = new CashoutConfirmationYesNo
						{
							Title = SportMobileTranslationKeys.SportMobileBet_Message.Translate(),
							Text = SportMobileTranslationKeys.SorryOfferHasBeenChanged.Translate(),
							Text2 = string.Format(SportMobileTranslationKeys.ChangedOfferInfo.Translate(),
								CurrencyExtensions.FormatAmountWithDevise(previousCashOutAmount),
								CurrencyExtensions.FormatAmountWithDevise(newStakeToWithdrawValue),
								CurrencyExtensions.FormatAmountWithDevise(newCashOutAmount)),
							Callback = DialogCallback
						};

						_cashoutYesNoInteraction.Raise(confirmation);
						break;
					case CashOutResult.InsufficientCredit:
						_cashoutOkInteraction.Raise(new CashoutConfirmationOk
						{
							Text = SportMobileTranslationKeys.MobCashOutInsufficientCreditMsg.Translate(),
							Callback = async x => await ProceedCashOutFinishedAsync()
						});
						break;
					case CashOutResult.InternalServerErrorOccured:
						OnErrorViewState();
						break;
					default:
						OnErrorViewState(errorToLog: "unknown CashOutViewState value " + cashOutResultVm.Result);
						break;
				}

				await UpdateVmData(cashOutResultVm.CashOutUpdateVm);

				RaisePropertyChanged(() => AppCashOutVm);
			}
			catch (Exception ex)
			{
				OnErrorViewState();
				ErrorHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Returns a warning only when the matching bet is marked as cash-back, with separate texts
		/// for total and partial cash-outs. Otherwise it returns an empty string. SingleOrDefault
		/// throws if two bets share the stake id.
		/// </summary>
		private string GetCashBackWarningMessage(PlaceCashOutModel placeCashOutModel)
		{
			var placementRequestInCashoutBets = AppCashOutVm?.CashOutBets.SingleOrDefault(x => x.Id == placeCashOutModel.StakeId);

			return placementRequestInCashoutBets?.IsCashBack == true
				? placeCashOutModel.IsTotalCashOut ? SportMobileTranslationKeys.CashBackTotalWarning.Translate() : SportMobileTranslationKeys.CashBackPartialWarning.Translate()
				: string.Empty;
		}

		/// <summary>
		/// This is the common end of a flow: it lifts the update stop so timer reloads resume,
		/// clears the processing state and asks for a fresh balance.
		/// </summary>
		private Task ProceedCashOutFinishedAsync()
		{
			ShouldStopUpdates = false;
			IsProcessingCashout = false;
			Messenger?.Publish(new RequestBalanceUpdateMessage(this));
			return Task.FromResult(0);
		}

		private async Task DialogCallback(bool result)
		{
			if (result)
			{
				await ProceedCashOutConfirmedAsync();
			}
			else
			{
				await ProceedCashOutFinishedAsync();
			}
		}

		private async Task UpdateVmData(CashOutUpdateVm cashOutUpdateVm, Dictionary<int, decimal> cashoutWithOpenSliders = null)
		{
			// The builder receives ProcessCashOut as the action each offer calls when the user
			// chooses to cash out.
			await _cashOutBuilder.UpdateVms(cashOutUpdateVm, AppCashOutVm, ProcessCashOut);

			// Slider state is restored before GenerateFlatLines, so the flat lines are built from
			// sliders that are already reopened.
			ApplyOldSlidersState(cashoutWithOpenSliders);

			AppCashOutVm.GenerateFlatLines();

			// Publishes the bet count after every rebuild, including zero when the user is signed
			// out or has no bets.
			Messenger.Publish(new CashOutCountUpdatedMessage(this, AppCashOutVm.CashOutBets.Count));
		}

		private void ApplyOldSlidersState(Dictionary<int, decimal> cashoutWithOpenSliders)
		{
			// A null map means nothing is restored, which is the case for refreshes after a
			// placement.
			if (cashoutWithOpenSliders == null) return;

			// Only lines that allow a partial cash-out and whose Id was recorded as open get their
			// slider state back.
			var cashOutsWithOpenSlider = AppCashOutVm.FlatLinesInner
				.Select(x => x as AppFlatCashOutSlider)
				.Where(x => x?.IsPartialCashoutAllowed ?? false);

			foreach (var cashoutWithOpenSlider in cashOutsWithOpenSlider)
			{
				decimal oldCashoutAmount;
				if (!cashoutWithOpenSliders.TryGetValue(cashoutWithOpenSlider.Id, out oldCashoutAmount))
				{
					continue;
				}
				cashoutWithOpenSlider.ToggleCashOutStateChangedCommand.Execute(this);
				// The old amount is capped at the new maximum. For example, an old 30 with a new
				// maximum of 25 gives 25.
				cashoutWithOpenSlider.CashOutAmount = Math.Min(oldCashoutAmount, cashoutWithOpenSlider.MaxCashOutAmount);
			}
		}

		/// <summary>
		/// Clears both flags so updates resume, then shows a yes/no error dialog. Continue retries
		/// the stored request, and Close ends the flow.
		/// </summary>
		private void OnErrorViewState(string errorToLog = null)
		{
			ShouldStopUpdates = false;
			IsProcessingCashout = false;

			if (!string.IsNullOrEmpty(errorToLog))
			{
				Logger.LogError("SportCashoutViewModel: " + errorToLog);
			}

			var confirmation = new CashoutConfirmationYesNo
			{
				Text = SportMobileTranslationKeys.SorryCashoutError.Translate(),
				NoTitle = SportTranslationKeys.PopUpBtnClose.Translate(),
				YesTitle = SportMobileTranslationKeys.Continue.Translate(),
				Callback = DialogCallback
			};

			_cashoutYesNoInteraction.Raise(confirmation);
		}

		protected override bool IsLoadingSuccess()
		{
			// Always reports success, whatever the loading outcome.
			return true;
		}

		public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(Int32 selectionId)
		{
			// This screen has no betting slip, so the call is only logged and null is returned.
			_logger.LogError(string.Format("{0}: 'GetSelectionBettingSlipVm' should not be called here.", GetType()));
			return null;
		}

		public override void CleanUp()
		{
			base.CleanUp();
			UnsubscribeAll();
		}

		public override void Dispose()
		{
			UnsubscribeAll();
			base.Dispose();
		}

		public override void SetIsVisible(bool isVisible)
		{
			base.SetIsVisible(isVisible);

			if (isVisible)
			{
				GoogleTagManagerService.PushScreenNameEventForFireAndForget(nameof(GoogleTagsScreenNames.Cashout));
			}
		}

		/// <summary>
		/// Nulling each token after removal makes a second call, for example CleanUp followed by
		/// Dispose, do nothing.
		/// </summary>
		private void UnsubscribeAll()
		{
			if (_loginSubscriptionToken != null)
			{
				Messenger.Unsubscribe<LoggedIn>(_loginSubscriptionToken);
				_loginSubscriptionToken.Dispose();
				_loginSubscriptionToken = null;
			}

			if (_logoutSubscriptionToken != null)
			{
				Messenger.Unsubscribe<LoggedOut>(_logoutSubscriptionToken);
				_logoutSubscriptionToken.Dispose();
				_logoutSubscriptionToken = null;
			}

			if (_cashoutNoBetsClickSubscriptionToken != null)
			{
				Messenger.Unsubscribe<CashOutNoBetsClickMessage>(_cashoutNoBetsClickSubscriptionToken);
				_cashoutNoBetsClickSubscriptionToken.DisposeIfDisposable();
				_cashoutNoBetsClickSubscriptionToken = null;
			}

			if (_cashoutMatchClickedSubscription != null)
			{
				Messenger.Unsubscribe<CashOutMatchClickedMessage>(_cashoutMatchClickedSubscription);
				_cashoutMatchClickedSubscription.Dispose();
				_cashoutMatchClickedSubscription = null;
			}
		}
	}
}
