/*
 * Bindable MvvmCross view model contract for the betting slip screen. It covers selections,
 * single, multiple and system stakes, the slider, totals, tax and boost texts, pre-live and live
 * switching, delete mode, bet placement and the recap. Views bind to its properties and commands
 * and listen to SynchronizeAllDone, BetOrRecapModeUpdate and SelectionsListUpdated. Asynchronous
 * work goes through the ExecuteAsync overloads, whose delegates receive a CancellationToken from
 * the view model.
 */
using System;
using Cirrious.MvvmCross.Localization;
using System.ComponentModel;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;
using Sport.Apps.Core.ViewModels.Stake;
using Sport.Apps.Core.Vm;
using Apps.Core.Infrastructure.Mvvm;
using System.Threading.Tasks;
using System.Threading;

namespace Sport.Apps.Core.ViewModels
{
	/// <summary>
	/// Actions a betting slip button can carry; None is the default value.
	/// </summary>
	public enum BtnAction
	{
		None,
		Delete,
		OtherAmount,
		OtherStake,
		Confirm,
		Cancel,
		Close
	};

	public interface IBettingSlipViewModel : IMvxViewModel, IMvxNotifyPropertyChanged, INotifyPropertyChanged, ITextSourceModel
	{
		bool IsMultiCollapsed { get; set; }

		bool IsSystemCollapsed { get; set; }

		string StakeAmountsErrors { get; set; }
		/// <summary>
		/// Has no setter, so only the implementation can change it, unlike StakeAmountsErrors.
		/// </summary>
		bool HasStakeAmountsErrors { get; }

		decimal TotalStake { get; set; }

		int NumberOfSelections { get; set; }

		string NumberOfBets { get; set; }

		decimal PotentialWinnings { get; set; }

		string TaxFreeTooltip { get; set; }

		bool IsMultiBoostLogoVisible { get; }
		bool IsNextMultiBoostAvailable { get; }

		bool HasMultipleBoostWarning { get; }

		string StakeAmountOrOtherErrors { get; }
		bool HasStakeAmountOrOtherErrors { get; }

		void RecomputeSystems();

		AppSportTranslationVm NextBonusTranslationKey { get; }

		bool HasCashoutOnMultiple { get; }

		IMvxCommand PlaceBetCommand { get; }
		bool PlaceBetCommandEnabled { get; }

		bool BettingInProgress { get; set; }

		bool BetPlacementModeActivate { get; set; }

		bool RecapModeActivate { get; set; }

		IMvxCommand CloseRecapCommand { get; }

		IMvxCommand PlaceBetAgainCommand { get; }

		List<SelectionBettingSlipViewModel> Selections { get; set; }

		int RefreshPreLivePeriodInSeconds { get; }
		int RefreshLivePeriodInSeconds { get; }
		bool EmptyCart { get; }

		decimal SingleWinnings { get; set; }
		string PotentialWinningNote { get; set; }
		bool IsTaxActive { get; set; }

		bool MultiModeActivate { get; set; }

		StakeViewModel MultiStake { get; }

		decimal MultiOdds { get; set; }
		decimal MultiPotentialWinnings { get; set; }

		bool HasMultipleInvalidReason { get; }
		/// <summary>
		/// Combined flag whose text counterpart is
		/// MultipleBoostWarningOrMultipleInvalidReasonTranslationKey.
		/// </summary>
		bool HasMultipleInvalidReasonOrHasMultipleBoostWarning { get; }

		AppSportTranslationVm MultipleInvalidReasonTranslationKey { get; set; }

		AppSportTranslationVm MultipleBoostWarningTranslationKey { get; set; }

		AppSportTranslationVm MultipleBoostWarningOrMultipleInvalidReasonTranslationKey { get; }

		BettingSlipMultiBoostViewModel MultipleBoost { get; set; }

		bool SpinnerSystemEnable { get; set; }

		bool SystemModeActivate { get; set; }

		StakeViewModel SystemStake { get; }

		List<AppSystemCombinationVm> SystemsAvailable { get; set; }

		AppSystemCombinationVm SelectedSystem { get; set; }

		string SystemOddsInfoText { get; set; }

		decimal SystemMaxWinnings { get; set; }

		BettingSlipSliderViewModel Slider { get; }

		bool SliderAvailable { get; set; }

		IMvxCommand GoToPreLive { get; }

		IMvxCommand GoToLive { get; }

		string NumberOfPreLive { get; set; }

		bool ShowNumberOfPreLive { get; set; }

		string NumberOfLive { get; set; }

		bool ShowNumberOfLive { get; set; }

		bool DeleteModeActivate { get; set; }

		bool AreAllSelectionsSelectedForRemoval { get; set; }

		IMvxCommand GoToDeleteMode { get; }

		IMvxCommand SelectAllSelectionsForRemoval { get; }

		IMvxCommand RemoveSelectedSelections { get; }

		Task StartTask { get; }

		/// <summary>
		/// Declared with new, so it hides any inherited member named IsBusy; callers using this
		/// interface get this one.
		/// </summary>
		new bool IsBusy { get; }

		IMvxLanguageBinder TextSource { get; }

		void UnSubscribeAll();

		void Init();

		event EventHandler SynchronizeAllDone;

		event EventHandler BetOrRecapModeUpdate;

		void SynchronizeAll();

		event EventHandler SelectionsListUpdated;

		void RemoveSelection(int index);

		Task DoRefreshPreLiveSelectionsVoidAsync();

		Task DoRefreshLiveSelectionsVoidAsync();

		bool IsPreliveMode();

		bool IsLiveMode();

		void DoSelectAllSelectionsForRemovalCommand();

		void MarkAllSelectionsForRemoval(bool selectAllForRemoval);

		BtnConfig GetBtnConfig(int x, int y, bool isKeyboardAmount);

		/// <summary>
		/// By default rethrowCancel is false and showsLoadingBar is true; the delegate is given a
		/// CancellationToken by the view model.
		/// </summary>
		Task ExecuteAsync(Func<CancellationToken, Task> task, bool rethrowCancel = false, bool showsLoadingBar = true);

		/// <summary>
		/// Same as the overload above, but it returns the delegate's result.
		/// </summary>
		Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> task, bool rethrowCancel = false, bool showsLoadingBar = true);

		void CancelPendingOperations();

		void CleanUp();

		/// <summary>
		/// Generic navigation accepts only view models that also implement INavigationViewModel;
		/// both overloads report a bool.
		/// </summary>
		bool ShowViewModel<TViewModel>(object parameterValuesObject) where TViewModel : IMvxViewModel, INavigationViewModel;

		bool ShowViewModel(Type typeViewModel);

		void Dispose();

		void RaiseAllPropertiesChanged();
	}
}
