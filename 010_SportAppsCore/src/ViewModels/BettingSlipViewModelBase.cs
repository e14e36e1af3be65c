/*
 * Drives a betting slip screen by mirroring a betting slip service that holds the selections,
 * stakes, modes and bet placement recap. It exposes bindable state for single selections, a
 * multiple bet, system bets, a slider, a delete mode and pre-live/live tab counters. Selection,
 * stake, slider and system changes, a messenger message and a failed placement event all funnel
 * into SynchronizeAll, which pulls fresh values from the service in a fixed order; a flag stops it
 * re-entering itself when setters it calls raise more change events. Init must run first, because
 * it builds the stake, slider and recap objects that SynchronizeAll and UnSubscribeAll
 * dereference. Placing a bet runs an async command that locks the editable panels, calls the
 * service, then refreshes selections and the cash-out count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Helpers;
using Global.Core.ViewModels.Auth;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels.Stake;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Global.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.Business.Enumerations;
using Sport.Business.Enumerations.Extensions;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.ViewModels
{
    /// <summary>
    /// The type parameters fix the concrete recap line and recap types shared with the service and
    /// the recap builder. Subclasses can override CheckIsBettingAllowed and HandleRecapError to
    /// change when betting is enabled and how recap errors are handled.
    /// </summary>
    public abstract class BettingSlipViewModelBase<TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> :
        ViewModelBase, IBettingSlipViewModel
        where TAppFlatRecapStakeLine : AppFlatRecapStakeLine, new()
        where TAppRecapBetPlacementVm : AppRecapBetPlacementVm, new()
    {
        /// <summary>
        /// Holds the actual slip state (selections, stakes, selected system, mode, recap). Most
        /// properties here are copies refreshed from it by SynchronizeAll, so write changes to the
        /// service rather than only to these fields.
        /// </summary>
        private readonly IBettingSlipServiceBase<TAppRecapBetPlacementVm> _bettingSlipService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ISportUserContext _sportUserContext;
        private readonly IFlatRecapStakeLineBuilderBase<TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> _flatRecapStakeLineBuilder;
        /// <summary>
        /// Kept so that Init subscribes only once and UnSubscribeAll can release the messenger
        /// subscription.
        /// </summary>
        private MvxSubscriptionToken _tokenSelectionListUpdate;
        private readonly ISportOddsService _sportOddsService;
        private readonly IBettingSlipConfigurationService _bettingSlipConfigurationService;
        /// <summary>
        /// Re-entrancy guard for SynchronizeAll. Many setters it calls raise events whose handlers
        /// call SynchronizeAll again; while this is true those nested calls return immediately.
        /// </summary>
        private bool _synchronizeAllInProgress;

        private Command _showHelpCommand;
        private string _potentialWinningNote;
        private bool _isTaxActive;
        private string _stakeAmountsErrors;
        private decimal _totalStake;
        private int _numberOfSelections;
        private string _numberOfBets;
        private decimal _potentialWinnings;
        private decimal _singleWinnings;
        private string _taxFreeTooltip;
        private IMvxCommand _placeBetCommand;
        private readonly ISportApiClientProxy _apiClientProxy;
        private bool _bettingInProgress;
        private bool _betPlacementModeActivate;
        private bool _recapModeActivate;
        private IMvxCommand _closeRecapCommand;
        private IMvxCommand _placeBetAgainCommand;
        /// <summary>
        /// Set while UpdateSelectionsList updates existing selection view models, so that their
        /// property changes do not each start a full synchronization; one SynchronizeAll runs after
        /// the loop instead.
        /// </summary>
        private bool _blockSynchronizeAll;
        private List<SelectionBettingSlipViewModel> _selections;
        private bool _multiModeActivate;
        private StakeViewModel _multiStake;
        private decimal _multiOdds;
        private decimal _multiPotentialWinnings;
        private bool _hasCashoutOnMultiple;
        private AppSportTranslationVm _multipleInvalidReasonTranslationKey;
        private BettingSlipMultiBoostViewModel _multipleBoost;
        private AppSportTranslationVm _multipleBoostWarningTranslationKey;
        private List<AppSystemCombinationVm> _systemCombinationVms;
        private AppSystemCombinationVm _selectedSystem;
        private bool _systemModeActivate;
        private StakeViewModel _systemStake;
        private bool _spinnerSystemEnable;
        private string _systemOddsInfoText;
        private decimal _systemMaxWinnings;
        private BettingSlipSliderViewModel _slider;
        private bool _sliderAvailable;
        private IMvxCommand _goToPreLive;
        private IMvxCommand _goToLive;
        private bool _showNumberOfPreLive;
        private bool _showNumberOfLive;
        private bool _deleteModeActivate;
        private bool _areAllSelectionsSelectedForRemoval;
        private IMvxCommand _selectAllSelectionsForRemovalCommand;
        private IMvxCommand _goToDeleteMode;
        private IMvxCommand _removeSelectedSelections;
        private ConfigCustomKeyBoards _configKeyBoard;
        private string _otherErrorMessages;
        /// <summary>
        /// Starts true, so the tooltip shows until ShowHelp toggles it.
        /// </summary>
        private bool _tooltipVisible = true;
        private string _numberOfPreLive = "";
        private string _numberOfLive = "";

        public event EventHandler SynchronizeAllDone;
        public event EventHandler BetOrRecapModeUpdate;
        public event EventHandler SelectionsListUpdated;

        /// <summary>
        /// Only stores the services. No events are subscribed and no child view models exist until
        /// Init runs.
        /// </summary>
        protected BettingSlipViewModelBase(IBettingSlipServiceBase<TAppRecapBetPlacementVm> bettingSlipService,
            IBettingSlipConfigurationService bettingSlipConfigurationService, IMessageBoxService messageBoxService,
            ISportUserContext sportUserContext,
            IFlatRecapStakeLineBuilderBase<TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> flatRecapStakeLineBuilder,
            ISportApiClientProxy apiClientProxy, ISportOddsService sportOddsService)
        {
            _bettingSlipService = bettingSlipService;
            _messageBoxService = messageBoxService;
            _sportUserContext = sportUserContext;
            _flatRecapStakeLineBuilder = flatRecapStakeLineBuilder;
            _sportOddsService = sportOddsService;
            _apiClientProxy = apiClientProxy;
            _bettingSlipConfigurationService = bettingSlipConfigurationService;
            _synchronizeAllInProgress = false;
        }

        /// <summary>
        /// Detaches every handler attached by Init and by the Selections setter. It dereferences
        /// Slider, MultiStake, SystemStake and Selections, so it expects Init to have run.
        /// </summary>
        public void UnSubscribeAll()
        {
            if (_tokenSelectionListUpdate != null)
            {
                Messenger.Unsubscribe<BettingSlipSelectionListUpdateMessage>(_tokenSelectionListUpdate);
                _tokenSelectionListUpdate.DisposeIfDisposable();
                _tokenSelectionListUpdate = null;
            }
            // Removing a handler that is not attached is a no-op for C# events, so calling this
            // twice does not throw on these lines.
            Slider.SelectedSystemChanged -= SliderOnSelectedSystemChanged;
            Slider.StakeChanged -= SliderStake_PropertyChanged;
            Slider.ActiveChanged -= SliderOnActiveChanged;
            Slider.UnSubscribeAll();

            MultiStake.PropertyChanged -= MultiStake_PropertyChanged;
            SystemStake.PropertyChanged -= SystemStake_PropertyChanged;

            _bettingSlipService.RefreshAfterFailedBetPlacement -= RefreshAfterFailedBetPlacement;

            // Only the selections in the current list are detached. Lists replaced earlier by
            // InitSelectionsList are not walked here.
            foreach (SelectionBettingSlipViewModel selectionBettingSlipViewModel in Selections)
            {
                selectionBettingSlipViewModel.PropertyChanged -= selectionViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// The order matters. The selection list, stakes, systems and recap collection must exist
        /// before the slider and boost objects. The final call runs the first SynchronizeAll, which
        /// reads all of them.
        /// </summary>
        public void Init()
        {
            // Assigns the field rather than the property. The setter would call
            // EnableDeleteModeSelections, which iterates Selections, and that list is still null
            // on the first Init.
            _deleteModeActivate = false;
            // The null check keeps a repeated Init from adding a second subscription, which would
            // rebuild the list twice per message.
            if (_tokenSelectionListUpdate == null)
                _tokenSelectionListUpdate = Messenger.Subscribe<BettingSlipSelectionListUpdateMessage>(BettingslipService_SelectionsListUpdated);
            _showHelpCommand = new Command(ShowHelp);

            LoadConfigCustomKeyBoards();
            // Assumes pre-live mode for the tab counters. The SynchronizeAll at the end of Init
            // recomputes them for whichever mode the service is actually in.
            ComputeModePreLiveIndicators();

            InitSelectionsList();
            InitMulti();
            InitSystems();
            InitRecap();
            // A new slider is created on every Init. UnSubscribeAll must run before a repeat Init,
            // or the old slider keeps its handlers.
            _slider = new BettingSlipSliderViewModel(_bettingSlipService);
            Slider.SelectedSystemChanged += SliderOnSelectedSystemChanged;
            Slider.StakeChanged += SliderStake_PropertyChanged;
            Slider.ActiveChanged += SliderOnActiveChanged;
            // An initial empty instance, so that boost properties have an object to read before
            // SynchronizeMultiBoost replaces it with the service snapshot.
            _multipleBoost = new BettingSlipMultiBoostViewModel();

            _bettingSlipService.RefreshAfterFailedBetPlacement += RefreshAfterFailedBetPlacement;

            // Tax activity is read once here and is not refreshed by SynchronizeAll.
            IsTaxActive = _bettingSlipService.GetIsTaxActive();

            ManageEnablingControlDependingOnTheSliderActivation_with_SynchronizeAll();
        }

        /// <summary>
        /// Toggles the tooltip only while tax is active. Visible and tax active gives false; hidden
        /// and tax active gives true; with tax inactive the result is always false.
        /// </summary>
        public void ShowHelp()
        {
            TooltipVisible = !TooltipVisible && IsTaxActive;
        }

        public string PotentialWinningNote
        {
            get { return _potentialWinningNote; }
            set
            {
                if (_potentialWinningNote != value)
                {
                    _potentialWinningNote = value;
                    RaisePropertyChanged(() => PotentialWinningNote);
                }
            }
        }

        public bool IsTaxActive
        {
            get { return _isTaxActive; }
            set
            {
                if (_isTaxActive != value)
                {
                    _isTaxActive = value;
                    RaisePropertyChanged(() => IsTaxActive);
                }
            }
        }

        /// <summary>
        /// Rebuilds the bindable state from the service in dependency order. ComputeMultiValidity
        /// runs before CheckStakeAmountsAndWinnings, which reads the multiple's invalid reason.
        /// SynchronizeMultiBoost runs before ComputeMultipleBoostValidity, which reads
        /// MultipleBoost. The guard is cleared in finally, so an exception in any step does not
        /// block later passes.
        /// </summary>
        public void SynchronizeAll()
        {
            // Nested calls triggered by setters below, such as a stake change handler, return
            // here. Their effect is already covered by the pass in progress.
            if (_synchronizeAllInProgress) return;
            _synchronizeAllInProgress = true;
            try
            {
            // Cleared at the start of each pass, so a message set earlier does not persist into
            // the next result.
            OtherErrorMessages = null;
            ResetInvalidSelections();
            CheckIsBettingAllowed();
            SynchronizeRecap();
            ComputeMultiValidity();
            CheckStakeAmountsAndWinnings();
            SynchronizeStakes();
            SynchronizeGlobals();
            SynchronizeMulti();
            SynchronizeSystems();
            SynchronizeDeleteMode();
            SynchronizeSlider();
            SynchronizeMultiBoost();
            ComputeMultipleBoostValidity();
            SynchronizePreLiveAndLiveIndicators();
            // Raised only after every step has completed, so listeners see a fully refreshed
            // state.
            if (SynchronizeAllDone != null)
            {
                SynchronizeAllDone(this, new EventArgs());
            }
            }
            finally
            {
                _synchronizeAllInProgress = false;
            }
        }

        /// <summary>
        /// The base rule enables the place-bet button purely from the user context. It runs on
        /// every SynchronizeAll, so a value set elsewhere is overwritten on the next pass.
        /// </summary>
        protected virtual void CheckIsBettingAllowed()
        {
            PlaceBetCommandEnabled = _sportUserContext.IsBettingAllowed;
        }

        /// <summary>
        /// The service must compute the boost before the snapshot is taken. The snapshot replaces
        /// MultipleBoost, which raises its dependent notifications.
        /// </summary>
        private void SynchronizeMultiBoost()
        {
            _bettingSlipService.ComputeMultipleBoost();
            MultipleBoost = _bettingSlipService.GetMultipleBoostSnapshot();
        }

        /// <summary>
        /// Starts each pass with an empty set of invalid single selection ids.
        /// CheckStakeAmountsAndWinnings later reads this set to decide the overlays.
        /// </summary>
        private void ResetInvalidSelections()
        {
            _bettingSlipService.InvalidSingleSelectionsIds = new HashSet<int>();
        }

        /// <summary>
        /// The setter raises on every assignment, even if the value is unchanged, because the
        /// combined error properties derive from it.
        /// </summary>
        public string StakeAmountsErrors
        {
            get { return _stakeAmountsErrors; }
            set
            {
                _stakeAmountsErrors = value;
                RaisePropertyChanged(() => StakeAmountsErrors);
                RaisePropertyChanged(() => HasStakeAmountsErrors);
                RaisePropertyChanged(() => StakeAmountOrOtherErrors);
                RaisePropertyChanged(() => HasStakeAmountOrOtherErrors);
            }
        }

        public bool HasStakeAmountsErrors
        {
            get { return !string.IsNullOrEmpty(StakeAmountsErrors); }
        }

        /// <summary>
        /// Asks the service to evaluate the stakes first, then turns its flags into one translated
        /// message. Low odds and minimum stake texts are appended directly, while maximum stake and
        /// maximum winnings texts are prefixed with a newline when text already exists. For
        /// example, low odds plus too high a stake gives the low odds text, a newline, then the
        /// maximum stake text.
        /// </summary>
        private void CheckStakeAmountsAndWinnings()
        {
            _bettingSlipService.CheckStakeAmountsAndWinnings();
            StakeAmountsErrors = string.Empty;
            string globalErrors = string.Empty;
            // The low odds text is skipped when the multiple's invalid reason already is the low
            // odds message, so the same warning is not shown twice.
            if (_bettingSlipService.SomeOddsAreTooLow)
            {
                bool multiInvalidReasonIsLowOdds = false;
                if (HasMultipleInvalidReason &&
                    MultipleInvalidReasonTranslationKey != null &&
                    MultipleInvalidReasonTranslationKey.SportTranslationKeys.HasValue &&
                    MultipleInvalidReasonTranslationKey.SportTranslationKeys == SportTranslationKeys.BettingSlip_LowOdd_Message)
                {
                    multiInvalidReasonIsLowOdds = true;
                }
                if (!multiInvalidReasonIsLowOdds)
                    globalErrors += TranslationExtension.Translate(SportTranslationKeys.BettingSlip_LowOdd_Message);
            }
            if (_bettingSlipService.SomeStakesAreTooLow)
            {
                globalErrors +=
                    TranslationExtension.Translate(SportMobileTranslationKeys.MinimumStakeAmountError);
            }
            if (_bettingSlipService.SomeStakesAreTooHigh)
            {
                if (!string.IsNullOrEmpty(globalErrors))
                {
                    globalErrors += System.Environment.NewLine;
                }
                globalErrors += TranslationExtension.Translate(SportTranslationKeys.MaximumStakeAmount);
            }
            if (_bettingSlipService.SomePotentialWinningsAreTooHigh)
            {
                if (!string.IsNullOrEmpty(globalErrors))
                {
                    globalErrors += System.Environment.NewLine;
                }
                globalErrors +=
                   TranslationExtension.Translate(SportMobileTranslationKeys.MaximumPotentialWinningExceeded);
            }

            // Placeholders are filled with the default maximum stake argument of 0, so the
            // configured maximum for the current live or pre-live mode is used.
            if (!string.IsNullOrEmpty(globalErrors))
            {
                globalErrors = FormatBettingSlipMessage(globalErrors);
                StakeAmountsErrors = globalErrors;
            }

            // Overlays are recomputed only when the service asks for them or betting is not
            // allowed. Otherwise each selection keeps the overlay it had, which InitSelectionsList
            // sets from IsBettingAllowed.
            if (_bettingSlipService.ShouldInvalidSelectionsBeOverlayed ||
                !_sportUserContext.IsBettingAllowed)
            {
                var noError = _bettingSlipService.InvalidSingleSelectionsIds == null ||
                              _bettingSlipService.InvalidSingleSelectionsIds.Count == 0;

                foreach (SelectionBettingSlipViewModel bettingSlipLineVm in Selections)
                {
                    // With betting allowed and invalid ids {5}, selection 5 gets !(false || false)
                    // = true and selection 7 gets !(false || true) = false. With an empty or null
                    // set, noError is true and no selection is overlaid unless betting is
                    // disallowed, which overlays every selection.
                    bettingSlipLineVm.HasOverlay = !(noError ||
                                                     !_bettingSlipService.InvalidSingleSelectionsIds.Contains(
                                                         bettingSlipLineVm.Id)) ||
                                                   !_sportUserContext.IsBettingAllowed;
                }
            }
        }

        /// <summary>
        /// The service validates the multiple first. When no multiple is available the reason is
        /// set to Empty rather than null, which HasMultipleInvalidReason relies on.
        /// </summary>
        private void ComputeMultiValidity()
        {
            _bettingSlipService.ComputeMultipleValidity();
            if (_bettingSlipService.MultipleIsAvailable())
            {
                MultipleInvalidReasonTranslationKey = _bettingSlipService.GetMultipleValidity()
                    .GetInvalidityCauseTranslationKey();
            }
            else
            {
                MultipleInvalidReasonTranslationKey = AppSportTranslationVm.Empty;
            }
        }

        /// <summary>
        /// A boost warning is shown only when a multiple is available and the current boost
        /// snapshot reports warnings; otherwise Empty.
        /// </summary>
        private void ComputeMultipleBoostValidity()
        {
            if (_bettingSlipService.MultipleIsAvailable())
            {
                MultipleBoostWarningTranslationKey = (MultipleBoost != null && MultipleBoost.HasWarnings)
                    ? MultipleBoost.WarningTranslationKey
                    : AppSportTranslationVm.Empty;
            }
            else
            {
                MultipleBoostWarningTranslationKey = AppSportTranslationVm.Empty;
            }
        }

        /// <summary>
        /// If StakeViewModel raises a Stake change here, the stake handlers write the same value
        /// back to the service, and their SynchronizeAll call returns at the guard.
        /// </summary>
        private void SynchronizeStakes()
        {
            MultiStake.Stake = _bettingSlipService.GetMultipleStake();
            SystemStake.Stake = _bettingSlipService.GetSystemsStake();
            Slider.SliderStake.Stake = _bettingSlipService.GetSliderStake();
        }

        /// <summary>
        /// Copies the slip totals for display. NumberOfBets is held as a string, so it is converted
        /// here.
        /// </summary>
        private void SynchronizeGlobals()
        {
            TotalStake = _bettingSlipService.GetTotalStake();
            PotentialWinnings = _bettingSlipService.GetPotentialWinnings();
            NumberOfBets = _bettingSlipService.GetNumberOfBets().ToString();
            NumberOfSelections = _bettingSlipService.GetNumberOfAllSelections();
            TaxFreeTooltip = _bettingSlipService.GetTaxFreeTooltip();
            PotentialWinningNote = _bettingSlipService.GetTaxNote();
            // The argument true is passed as well by SynchronizeMulti and SynchronizeSystems when
            // they read potential winnings.
            SingleWinnings = _bettingSlipService.GetSinglePotentialWinnings(true);
        }

        public decimal TotalStake
        {
            get { return _totalStake; }
            set
            {
                if (_totalStake != value)
                {
                    _totalStake = value;
                    RaisePropertyChanged(() => TotalStake);
                }
            }
        }

        public int NumberOfSelections
        {
            get { return _numberOfSelections; }
            set
            {
                if (_numberOfSelections != value)
                {
                    _numberOfSelections = value;
                    RaisePropertyChanged(() => NumberOfSelections);
                }
            }
        }

        public string NumberOfBets
        {
            get { return _numberOfBets; }
            set
            {
                if (_numberOfBets != value)
                {
                    _numberOfBets = value;
                    RaisePropertyChanged(() => NumberOfBets);
                }
            }
        }

        public decimal PotentialWinnings
        {
            get { return _potentialWinnings; }
            set
            {
                if (_potentialWinnings != value)
                {
                    _potentialWinnings = value;
                    RaisePropertyChanged(() => PotentialWinnings);
                }
            }
        }

        public decimal SingleWinnings
        {
            get { return _singleWinnings; }
            set
            {
                if (_singleWinnings != value)
                {
                    _singleWinnings = value;
                    RaisePropertyChanged(() => SingleWinnings);
                }
            }
        }

        public string TaxFreeTooltip
        {
            get { return _taxFreeTooltip; }
            set
            {
                if (_taxFreeTooltip != value)
                {
                    _taxFreeTooltip = value;
                    RaisePropertyChanged(() => TaxFreeTooltip);
                }
            }
        }

        public Command ShowHelpCommand
        {
            get { return _showHelpCommand; }
            set { SetProperty(ref _showHelpCommand, value); }
        }

        public bool TooltipVisible
        {
            get { return _tooltipVisible; }
            set
            {
                SetProperty(ref _tooltipVisible, value);
                RaisePropertyChanged(() => TooltipVisible);
            }
        }

        #region Validate

        /// <summary>
        /// Created lazily and cached, so bindings always receive the same command instance.
        /// </summary>
        public IMvxCommand PlaceBetCommand
        {
            get { return _placeBetCommand = _placeBetCommand ?? new AsyncCommand(DoPlaceBetCommandAsync); }
        }

        private bool _placeBetCommandEnabled;

        /// <summary>
        /// Raises on every assignment. CheckIsBettingAllowed sets it on each SynchronizeAll pass.
        /// </summary>
        public bool PlaceBetCommandEnabled
        {
            get { return _placeBetCommandEnabled; }
            set
            {
                _placeBetCommandEnabled = value;
                RaisePropertyChanged(() => PlaceBetCommandEnabled);
            }
        }

        /// <summary>
        /// Also serves as the lock against concurrent actions: RemoveSelection, tab switches,
        /// delete mode and the periodic refreshes all return early while it is true.
        /// </summary>
        public bool BettingInProgress
        {
            get { return _bettingInProgress; }
            set
            {
                if (_bettingInProgress != value)
                {
                    _bettingInProgress = value;
                    RaisePropertyChanged(() => BettingInProgress);
                }
            }
        }

        /// <summary>
        /// Records which panels are editable, locks them, places the bet through the service, and
        /// unlocks only the panels that were editable before. On an unavailable market it reloads
        /// the selections, and on success it refreshes the cash-out count.
        /// </summary>
        private async Task DoPlaceBetCommandAsync()
        {
            try
            {
                // A second tap while a placement is pending is ignored.
                if (BettingInProgress) return;
                BettingInProgress = true;

                // set value of enable panel
                bool areTheSelectionEnable = Selections.Any(s => !s.DisableModeActivate);
                bool isMultiEnable = MultiStake.EditEnable;
                bool isSystemEnable = SystemStake.EditEnable;
                bool isSliderEnable = Slider.SliderStake.EditEnable;
                // With enable false, EnableAll also sets BettingInProgress to true.
                EnableAll(areTheSelectionEnable, isMultiEnable, isSystemEnable, isSliderEnable, false);

                try
                {
                    // Passes false for both rethrowCancel and showsLoadingBar of ExecuteAsync.
                    AppBetPlacementResultVm betResult =
                        await ExecuteAsync(ct => _bettingSlipService.PlaceBetAsync(ct), false, false);

                    // reset value of enable panel
                    EnableAll(areTheSelectionEnable, isMultiEnable, isSystemEnable, isSliderEnable, true);

                    // The panels are unlocked just before this, so BettingInProgress is false
                    // again. The refresh methods that RefreshSelections calls return early while
                    // it is true, so that order is required. A null result skips the refresh.
                    if (betResult != null)
                    {
                        await RefreshSelections(betResult);

                        if (betResult.IsSuccess)
                        {
                            // The cash-out count is refreshed only when the placement reports
                            // success.
                            await RefreshCashOutCountIfNeededAsync();
                        }
                    }
                }
                finally
                {
                    // reset value of enable panel
                    EnableAll(areTheSelectionEnable, isMultiEnable, isSystemEnable, isSliderEnable, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the refresh steps, goes to ErrorHandler. The
                // finally block has already unlocked the panels.
                ErrorHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Runs only for authenticated users with cash-out enabled. It forces a fresh count from
        /// the API, shows the loading bar, and publishes the result on the messenger so that other
        /// screens can update.
        /// </summary>
        private async Task RefreshCashOutCountIfNeededAsync()
        {
            try
            {
                if (_sportUserContext.IsCashoutEnabled && _sportUserContext.Authenticated)
                {
                    int cashOutCount =
                        await ExecuteAsync(ct => _apiClientProxy.GetCashOutCountAsync(ct, forceRefresh: true), false, true);
                    Messenger.Publish(new CashOutCountUpdatedMessage(this, cashOutCount));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Only the panels flagged as editable are touched, so a panel that was disabled before
        /// placement stays disabled afterwards. BettingInProgress is always the inverse of enable.
        /// </summary>
        private void EnableAll(bool areTheSelectionEnable, bool isMultiEnable, bool isSystemEnable, bool isSliderEnable,
            bool enable)
        {
            BettingInProgress = !enable;
            if (areTheSelectionEnable) EnableSelections(enable);
            if (isMultiEnable) EnableMulti(enable);
            if (isSystemEnable) EnableSystem(enable);
            if (isSliderEnable) Slider.Enable(enable);
        }

        /// <summary>
        /// Only an UnavailableMarket error triggers a reload, and only the selections of the
        /// current mode are reloaded.
        /// </summary>
        private async Task RefreshSelections(AppBetPlacementResultVm betResult)
        {
            if (betResult.HasError && betResult.ErrorCodeApi == BetErrorCodeApi.UnavailableMarket)
            {
                // we have to refresh selections
                if (_bettingSlipService.CurrentModeIsPreLive())
                {
                    await DoRefreshPreLiveSelectionsVoidAsync();
                }
                else
                {
                    await DoRefreshLiveSelectionsVoidAsync();
                }
            }
        }

        #endregion

        #region Recap

        /// <summary>
        /// The recap collection is created once here. Later code clears and refills the same
        /// instance, and the property raises no change notification.
        /// </summary>
        private void InitRecap()
        {
            FlatStakesRecap = new ObservableCollection<TAppFlatRecapStakeLine>();
        }

        /// <summary>
        /// Chooses the screen mode from the service's recap. No recap means placement mode. Login
        /// or deposit redirects close the slip and navigate. Success or a second chance shows the
        /// recap and rebuilds its lines on every pass. Any other recap is an error, handled by
        /// HandleRecapError or else by a popup.
        /// </summary>
        private void SynchronizeRecap()
        {
            TAppRecapBetPlacementVm recap = _bettingSlipService.ConcreteBetPlacementRecap;
            if (recap == null)
            {
                GoToModeBetPlacement();
            }
            else if (recap.RedirectToLogin)
            {
                GoToModeBetPlacement();
                BettingInProgress = false;
                _bettingSlipService.BroadCastCloseBettingSlip();
                // BettingInProgress is reset before navigating because the placement flow that set
                // it may not get to unlock it before the slip closes.
                ShowViewModel(typeof(ILoginViewModel));
            }
            else if (recap.RedirectToDeposit)
            {
                GoToModeBetPlacement();
                BettingInProgress = false;
                _bettingSlipService.BroadCastCloseBettingSlip();
                ShowViewModel<DepositViewModel>();
            }
            else if (recap.Success || recap.SecondChanceToDisplay)
            {
                GoToModeRecapBetPlacement();
                FlatStakesRecap.Clear();
                BuildFlatStakesRecap();

            }
            else
            {
                // GoToModeBetPlacement clears the service's recap, so the next SynchronizeAll
                // takes the null branch and the error popup is shown once per failed placement.
                if (!HandleRecapError(recap))
                {
                    string message = BuildMessage(recap);
                    // ShowAsync is not awaited, so the mode switch below runs while the popup is
                    // still open.
                    _messageBoxService.ShowAsync(TranslationExtension.Translate(SportTranslationKeys.PopUpTitleError),
                        message,
                        "OK");
                    GoToModeBetPlacement();
                }
            }
        }

        /// <summary>
        /// Returning true tells SynchronizeRecap that the error was handled: no default popup is
        /// shown and the mode is not switched back to placement.
        /// </summary>
        protected virtual bool HandleRecapError(TAppRecapBetPlacementVm recap)
        {
            return false;
        }

        /// <summary>
        /// The builder fills the existing collection in place from the current recap; callers clear
        /// it first.
        /// </summary>
        protected void BuildFlatStakesRecap()
        {
            _flatRecapStakeLineBuilder.BuildFlatStakesRecap(FlatStakesRecap,
                _bettingSlipService.ConcreteBetPlacementRecap);
        }

        /// <summary>
        /// A positive allowed maximum is passed through, for example 50 stays 50, and 0 or a
        /// negative value becomes 0. FormatBettingSlipMessage treats 0 as a request to use the
        /// configured maximum.
        /// </summary>
        private decimal GetMaximumStakeAmount(TAppRecapBetPlacementVm recap)
        {
            return (recap.AllowedMaxStake > 0)
                ? recap.AllowedMaxStake
                : 0;
        }

        /// <summary>
        /// Starts from the translated API error code. For a wagering limit error with a total of 0
        /// or less it switches to the limit-already-reached text. It then fills the generic
        /// placeholders and, when limit details exist, the limit placeholders.
        /// </summary>
        protected string BuildMessage(TAppRecapBetPlacementVm recap)
        {
            string message = TranslationExtension.Translate(recap.ErrorCodeApi);
            if (recap.ErrorCodeApi == BetErrorCodeApi.LegalPeriodicWageringLimitExceeded)
            {
                if (recap.AppWageringLimitErrorInfoVm.TotalAmount <= 0)
                {
                    message = TranslationExtension.Translate(SportTranslationKeys.WageringLimitAlreadyReached);
                }
            }
            message = FormatBettingSlipMessage(message, GetMaximumStakeAmount(recap));
            if (recap.AppWageringLimitErrorInfoVm != null)
            {
                // The frequency placeholders depend on Frequency. With 7 they give "7" and the
                // plural label; with 1 or less they give the literal "24" and the singular label.
                message = message
                   .Replace("%limitAmount%",
                       recap.AppWageringLimitErrorInfoVm.MaxAllowedAmount.FormatAmountWithDevise())
                   .Replace("%total%", recap.AppWageringLimitErrorInfoVm.TotalAmount.FormatAmountWithDevise())
                   .Replace("%frequency%",
                       recap.AppWageringLimitErrorInfoVm.Frequency > 1
                           ? recap.AppWageringLimitErrorInfoVm.Frequency.ToString()
                           : "24")
                   .Replace("%frequencylabel%",
                       recap.AppWageringLimitErrorInfoVm.Frequency > 1
                           ? TranslationExtension.Translate(SportTranslationKeys.WageringLimit_Labels_PanelFrequencyPlural)
                           : TranslationExtension.Translate(SportTranslationKeys.WageringLimit_Labels_PanelFrequencySingular));
            }
            return message;
        }

        /// <summary>
        /// Substitutes the slip's placeholders with formatted configuration and user limits; text
        /// without placeholders is returned unchanged. A maximal stake of 0 uses the configured
        /// maximum for the current mode, so a recap maximum of 50 shows 50, while 0 shows the live
        /// or pre-live configured maximum.
        /// </summary>
        private string FormatBettingSlipMessage(string message, decimal maximalStakeAmount = 0)
        {
            message = message
                .Replace("%LowOddsLimit%", _sportOddsService.FormatOdds(_bettingSlipConfigurationService.MinimumOddsLimit, true))
                .Replace("%cote%", _sportOddsService.FormatOdds(_bettingSlipConfigurationService.MaximumOddsLimit, true))
                .Replace("%misemini%", _sportUserContext.MinimumStakeAmount.FormatAmountWithDevise())
                .Replace("%misemaxi%",
                    (maximalStakeAmount == 0
                        ? _bettingSlipConfigurationService.MaximumStakeAmount(IsLiveMode())
                        : maximalStakeAmount).FormatAmountWithDevise())
                .Replace("%pwinmax%", _sportUserContext.MaximumPotentialWinningsLimit.FormatAmountWithDevise());

            return message;
        }

        /// <summary>
        /// The setter raises no notification, so the instance is expected to stay the one created
        /// in InitRecap.
        /// </summary>
        public ObservableCollection<TAppFlatRecapStakeLine> FlatStakesRecap { get; set; }

        /// <summary>
        /// Clears both the displayed recap lines and the service recap, so a following
        /// SynchronizeRecap sees no recap. RecapModeActivate is set last because its setter raises
        /// BetOrRecapModeUpdate, and listeners then see both flags already updated.
        /// </summary>
        private void GoToModeBetPlacement()
        {
            FlatStakesRecap.Clear();
            _bettingSlipService.ClearBetPlacementRecap();
            BetPlacementModeActivate = true;
            RecapModeActivate = false;
        }

        /// <summary>
        /// Same ordering as GoToModeBetPlacement: the recap flag, whose setter raises
        /// BetOrRecapModeUpdate, is assigned last.
        /// </summary>
        private void GoToModeRecapBetPlacement()
        {
            BetPlacementModeActivate = false;
            RecapModeActivate = true;
        }

        public bool BetPlacementModeActivate
        {
            get { return _betPlacementModeActivate; }
            set
            {
                if (_betPlacementModeActivate != value)
                {
                    _betPlacementModeActivate = value;
                    RaisePropertyChanged(() => BetPlacementModeActivate);
                }
            }
        }

        public bool RecapModeActivate
        {
            get { return _recapModeActivate; }
            set
            {
                if (_recapModeActivate != value)
                {
                    _recapModeActivate = value;
                    RaisePropertyChanged(() => RecapModeActivate);
                    // Raised only when the recap flag actually changes, not on every assignment.
                    BetOrRecapModeUpdate?.Invoke(this, new EventArgs());
                }
            }
        }

        public IMvxCommand CloseRecapCommand
        {
            get { return _closeRecapCommand = _closeRecapCommand ?? new Command(CloseRecapCommandAndClearAllSelectionFunction); }
        }

        /// <summary>
        /// With a second chance pending, closing the recap acts like placing the bet again and
        /// keeps the selections. Otherwise it returns to placement mode and clears the selections
        /// of the current mode in the service.
        /// </summary>
        private void CloseRecapCommandAndClearAllSelectionFunction()
        {
            if (_bettingSlipService.ConcreteBetPlacementRecap != null
                && _bettingSlipService.ConcreteBetPlacementRecap.SecondChanceToDisplay)
            {
                PlaceBetAgainCommandFunction();
            }
            else
            {
                GoToModeBetPlacement();
                _bettingSlipService.ClearSelectionsOfCurrentMode();
            }
        }

        public IMvxCommand PlaceBetAgainCommand
        {
            get { return _placeBetAgainCommand = _placeBetAgainCommand ?? new Command(PlaceBetAgainCommandFunction); }
        }

        /// <summary>
        /// Returns to placement mode with a freshly built selection list and both multiple and
        /// system stakes set to 0. The final call runs after SynchronizeAll so that selection
        /// editing depends only on the slider, overriding what SynchronizeMulti decided.
        /// </summary>
        private void PlaceBetAgainCommandFunction()
        {
            GoToModeBetPlacement();
            InitSelectionsList();
            // init value amount to 0
            _multiStake.Stake = 0;
            RaisePropertyChanged(() => MultiStake);
            _systemStake.Stake = 0;
            RaisePropertyChanged(() => SystemStake);
            SynchronizeAll();
            EnableSelections(!_bettingSlipService.IsSliderActive);
        }

        #endregion

        #region Selection List

        /// <summary>
        /// Attached in Init to the service's failed placement event, so the slip reflects the
        /// service state after a failure.
        /// </summary>
        private void RefreshAfterFailedBetPlacement()
        {
            SynchronizeAll();
        }

        /// <summary>
        /// Replaces the whole list with new view models built from the service, in service order,
        /// each given its position as index and the current minimum stake. Overlays start from
        /// IsBettingAllowed until CheckStakeAmountsAndWinnings recomputes them.
        /// </summary>
        private void InitSelectionsList()
        {
            List<SelectionBettingSlipViewModel> betList = new List<SelectionBettingSlipViewModel>();
            int index = 0;
            foreach (IAppSelectionBettingSlipVm selectionFromService in _bettingSlipService.GetSelections())
            {
                SelectionBettingSlipViewModel selectionViewModel = new SelectionBettingSlipViewModel(selectionFromService,
                    index++, _bettingSlipService.GetMinimumStakeAmount())
                {
                    HasOverlay = !_sportUserContext.IsBettingAllowed
                };
                betList.Add(selectionViewModel);
            }
            Selections = betList;
            if (SelectionsListUpdated != null)
            {
                SelectionsListUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Updates existing view models in place by Id instead of rebuilding them. Service
        /// selections with no matching view model are ignored, and view models no longer in the
        /// service are kept. The block flag suppresses per-property syncs, and a single
        /// SynchronizeAll follows.
        /// </summary>
        private void UpdateSelectionsList()
        {
            _blockSynchronizeAll = true;
            List<IAppSelectionBettingSlipVm> selectionsFromService = _bettingSlipService.GetSelections().ToList();
            foreach (IAppSelectionBettingSlipVm selectionFromService in selectionsFromService)
            {
                SelectionBettingSlipViewModel selectionViewModelToUpdate =
                    Selections.FirstOrDefault(s => s.Id == selectionFromService.Id);
                if (selectionViewModelToUpdate != null)
                {
                    selectionViewModelToUpdate.Update(selectionFromService);
                }
            }
            _blockSynchronizeAll = false;
            SynchronizeAll();
        }

        /// <summary>
        /// A selection list message always rebuilds the list from scratch, unlike the periodic
        /// refresh, which updates in place.
        /// </summary>
        private void BettingslipService_SelectionsListUpdated(BettingSlipSelectionListUpdateMessage bettingSlipSelectionListUpdateMessage)
        {
            InitSelectionsList();
            SynchronizeAll();
        }

        /// <summary>
        /// Assigning a list attaches the change handler to each of its items and raises EmptyCart,
        /// which depends on the count.
        /// </summary>
        public List<SelectionBettingSlipViewModel> Selections
        {
            get { return _selections; }
            set
            {
                _selections = value;
                foreach (SelectionBettingSlipViewModel selection in _selections)
                {
                    selection.PropertyChanged += selectionViewModel_PropertyChanged;
                }
                RaisePropertyChanged(() => Selections);
                RaisePropertyChanged(() => EmptyCart);
            }
        }

        /// <summary>
        /// DeleteModeActivate and DisableModeActivate are ignored because this class sets them
        /// itself while enabling or disabling panels. Toggling delete mode would otherwise start
        /// one sync per selection before its own. The names are matched as strings, so they must
        /// follow any rename of those properties.
        /// </summary>
        private void selectionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "DeleteModeActivate" && e.PropertyName != "DisableModeActivate" &&
                !_blockSynchronizeAll)
            {
                SynchronizeAll();
            }
        }

        /// <summary>
        /// An index past the end is ignored. The removal goes through the service's toggle; the
        /// list shown here is not changed by this method.
        /// </summary>
        public void RemoveSelection(int index)
        {
            if (BettingInProgress) return;
            if (Selections.Count > index)
            {
                _bettingSlipService.ToggleSelection(Selections[index].Selection);
            }
        }

        /// <summary>
        /// Leaving delete mode also clears each removal mark, so marks do not carry over to the
        /// next time delete mode is opened.
        /// </summary>
        private void EnableDeleteModeSelections(bool enable)
        {
            foreach (SelectionBettingSlipViewModel selectionBettingSlipViewModel in Selections)
            {
                selectionBettingSlipViewModel.DeleteModeActivate = enable;
                if (!enable)
                    selectionBettingSlipViewModel.SelectedForRemoval = false;
            }
        }

        /// <summary>
        /// The flag on each selection is inverted: enabling a selection sets DisableModeActivate to
        /// false.
        /// </summary>
        private void EnableSelections(bool enable)
        {
            foreach (SelectionBettingSlipViewModel selectionBettingSlipViewModel in Selections)
            {
                selectionBettingSlipViewModel.DisableModeActivate = !enable;
            }
        }

        /// <summary>
        /// Configured values of 1 or less fall back to 60; for example, 45 stays 45 and 0 becomes
        /// 60.
        /// </summary>
        public int RefreshPreLivePeriodInSeconds
        {
            get
            {
                return _bettingSlipConfigurationService.RefreshPreLivePeriodInSeconds > 1
                    ? _bettingSlipConfigurationService.RefreshPreLivePeriodInSeconds
                    : 60;
            }
        }

        /// <summary>
        /// Same rule as the pre-live period, with a fallback of 30.
        /// </summary>
        public int RefreshLivePeriodInSeconds
        {
            get
            {
                return _bettingSlipConfigurationService.RefreshLivePeriodInSeconds > 1
                    ? _bettingSlipConfigurationService.RefreshLivePeriodInSeconds
                    : 30;
            }
        }

        /// <summary>
        /// Refreshes only when pre-live selections exist and no placement or recap is showing.
        /// After the await, the list is updated only if the slip is still in pre-live mode, since
        /// the user may have switched tabs meanwhile.
        /// </summary>
        public async Task DoRefreshPreLiveSelectionsVoidAsync()
        {
            try
            {
                if (_bettingSlipService.GetNumberOfPreLiveSelections() > 0 && !BettingInProgress &&
                    !RecapModeActivate)
                {
                    // The cancellation token given by ExecuteAsync is not passed on to the
                    // service.
                    await ExecuteAsync(ct => _bettingSlipService.RefreshPreLiveSelectionsAsync(), false, false);
                    if (_bettingSlipService.CurrentModeIsPreLive())
                        UpdateSelectionsList();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                _synchronizeAllInProgress = false;
            }
        }

        /// <summary>
        /// Mirror of the pre-live refresh: it requires live selections and applies the update only
        /// if the slip is still in live mode after the await.
        /// </summary>
        public async Task DoRefreshLiveSelectionsVoidAsync()
        {
            try
            {
                if (_bettingSlipService.GetNumberOfLiveSelections() > 0 && !BettingInProgress &&
                    !RecapModeActivate)
                {
                    await ExecuteAsync(ct => _bettingSlipService.RefreshLiveSelectionsAsync(), false, false);
                    if (!_bettingSlipService.CurrentModeIsPreLive())
                        UpdateSelectionsList();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Requires Selections to be set, which InitSelectionsList does during Init.
        /// </summary>
        public bool EmptyCart
        {
            get { return Selections.Count == 0; }
        }

        #endregion

        #region Multi

        /// <summary>
        /// The multiple stake starts from the service value and enforces the service's minimum
        /// stake, unlike the system stake, which is created with a minimum of 0.
        /// </summary>
        private void InitMulti()
        {
            _multiStake = new StakeViewModel(_bettingSlipService.GetMultipleStake(), _bettingSlipService.GetMinimumStakeAmount());
            MultiStake.PropertyChanged += MultiStake_PropertyChanged;
        }

        /// <summary>
        /// In live mode singles and the multiple exclude each other. For example, a selection with
        /// a single stake of 5 disables the multiple, and a multiple stake of 10 disables the
        /// selections. In pre-live mode both can be edited and selections are locked only by the
        /// slider. Delete mode and a disallowed user disable both in either mode.
        /// </summary>
        private void SynchronizeMulti()
        {
            MultiOdds = _bettingSlipService.GetMultipleOdds();
            ManageMultiModeActivate();
            if (IsLiveMode())
            {
                bool existPreLiveSelectionOnTheSlip = Selections.Any(s => s.SimpleStake > 0);
                EnableMulti(!existPreLiveSelectionOnTheSlip && _bettingSlipService.IsMultipleValid() &&
                            !DeleteModeActivate && _sportUserContext.IsBettingAllowed);
                EnableSelections(_multiStake.Stake <= 0 && !DeleteModeActivate &&
                                 _sportUserContext.IsBettingAllowed);
            }
            else
            {
                EnableMulti(_bettingSlipService.IsMultipleValid() && !DeleteModeActivate &&
                            _sportUserContext.IsBettingAllowed);
                EnableSelections(!_bettingSlipService.IsSliderActive && !DeleteModeActivate &&
                                 _sportUserContext.IsBettingAllowed);
            }
            // Potential winnings show 0 whenever the multiple is invalid, rather than a partial
            // figure.
            MultiPotentialWinnings = _bettingSlipService.IsMultipleValid()
                ? _bettingSlipService.GetMultiPotentialWinnings(true)
                : 0;
            HasCashoutOnMultiple = _bettingSlipService.GetMultipleCashoutStatus();
            ManageMultiModeActivate();
        }

        /// <summary>
        /// The multiple section shows only when the service offers one and the slider is inactive.
        /// SynchronizeMulti calls this both before and after its other updates.
        /// </summary>
        private void ManageMultiModeActivate()
        {
            MultiModeActivate = _bettingSlipService.MultipleIsAvailable() && !_bettingSlipService.IsSliderActive;
        }

        /// <summary>
        /// Only a Stake change is pushed to the service. The property name is matched as a string.
        /// </summary>
        private void MultiStake_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Stake")
            {
                _bettingSlipService.SetMultipleStake(_multiStake.Stake);
                SynchronizeAll();
            }
        }

        /// <summary>
        /// MultiStake itself is raised so that bindings re-read EditEnable on the same instance.
        /// </summary>
        private void EnableMulti(bool enable)
        {
            MultiStake.EditEnable = enable;
            RaisePropertyChanged(() => MultiStake);
        }

        public bool MultiModeActivate
        {
            get { return _multiModeActivate; }
            set
            {
                if (_multiModeActivate != value)
                {
                    _multiModeActivate = value;
                    RaisePropertyChanged(() => MultiModeActivate);
                }
            }
        }

        public StakeViewModel MultiStake
        {
            get { return _multiStake; }
        }

        public decimal MultiOdds
        {
            get { return _multiOdds; }
            set
            {
                if (_multiOdds != value)
                {
                    _multiOdds = value;
                    RaisePropertyChanged(() => MultiOdds);
                }
            }
        }

        public decimal MultiPotentialWinnings
        {
            get { return _multiPotentialWinnings; }
            set
            {
                if (_multiPotentialWinnings != value)
                {
                    _multiPotentialWinnings = value;
                    RaisePropertyChanged(() => MultiPotentialWinnings);
                }
            }
        }

        public bool HasCashoutOnMultiple
        {
            get { return _hasCashoutOnMultiple; }
            set
            {
                if (_hasCashoutOnMultiple != value)
                {
                    _hasCashoutOnMultiple = value;
                    RaisePropertyChanged(() => HasCashoutOnMultiple);
                }
            }
        }

        /// <summary>
        /// Relies on the key being non-null. ComputeMultiValidity assigns Empty rather than null
        /// when no multiple is available.
        /// </summary>
        public bool HasMultipleInvalidReason
        {
            get { return !_multipleInvalidReasonTranslationKey.IsEmpty; }
        }

        public bool HasMultipleInvalidReasonOrHasMultipleBoostWarning
        {
            get { return HasMultipleInvalidReason || HasMultipleBoostWarning; }
        }

        /// <summary>
        /// The setter raises on every assignment, along with each property derived from the reason.
        /// </summary>
        public AppSportTranslationVm MultipleInvalidReasonTranslationKey
        {
            get { return _multipleInvalidReasonTranslationKey; }
            set
            {
                _multipleInvalidReasonTranslationKey = value;
                RaisePropertyChanged(() => MultipleInvalidReasonTranslationKey);
                RaisePropertyChanged(() => HasMultipleInvalidReason);
                RaisePropertyChanged(() => HasMultipleInvalidReasonOrHasMultipleBoostWarning);
                RaisePropertyChanged(() => MultipleBoostWarningOrMultipleInvalidReasonTranslationKey);
            }
        }

        public bool HasOtherErrorMessages
        {
            get { return !String.IsNullOrEmpty(_otherErrorMessages); }
        }

        public string OtherErrorMessages
        {
            get { return _otherErrorMessages; }
            set
            {
                _otherErrorMessages = value;
                RaisePropertyChanged(() => HasOtherErrorMessages);
                RaisePropertyChanged(() => OtherErrorMessages);
                RaisePropertyChanged(() => StakeAmountOrOtherErrors);
                RaisePropertyChanged(() => HasStakeAmountOrOtherErrors);
            }
        }

        public bool HasStakeAmountOrOtherErrors
        {
            get { return HasOtherErrorMessages || HasStakeAmountsErrors; }
        }

        /// <summary>
        /// Non-blank other messages take precedence. With OtherErrorMessages null and stake errors
        /// present, the stake errors are shown; with both set, only the other messages are shown.
        /// </summary>
        public string StakeAmountOrOtherErrors
        {
            get { return String.IsNullOrWhiteSpace(OtherErrorMessages) ? StakeAmountsErrors : OtherErrorMessages; }
        }

        /// <summary>
        /// Reports collapsed only while system mode is active, even when the service stores a
        /// collapsed state. The stored state lives in the service.
        /// </summary>
        public bool IsMultiCollapsed
        {
            get { return _bettingSlipService.GetIsMultiCollapsed() && _systemModeActivate; }
            set
            {
                _bettingSlipService.SetIsMultiCollapsed(value);
                RaisePropertyChanged(() => IsMultiCollapsed);
            }
        }

        /// <summary>
        /// Replaced on each SynchronizeAll by the service snapshot; the setter raises every
        /// dependent boost property.
        /// </summary>
        public BettingSlipMultiBoostViewModel MultipleBoost
        {
            get { return _multipleBoost; }
            set
            {
                _multipleBoost = value;
                RaisePropertyChanged(() => MultipleBoost);
                RaisePropertyChanged(() => IsMultiBoostLogoVisible);
                RaisePropertyChanged(() => IsNextMultiBoostAvailable);
                RaisePropertyChanged(() => NextBonusTranslationKey);
            }
        }

        /// <summary>
        /// Hidden on an empty slip. Otherwise it is visible when a bonus applies now or a next
        /// bonus is reachable.
        /// </summary>
        public bool IsMultiBoostLogoVisible
        {
            get
            {
                return NumberOfSelections > 0 && (MultipleBoost.HasBonus || IsNextMultiBoostAvailable);
            }
        }

        /// <summary>
        /// While the slider is active on a combination whose code is not "multi", no next boost is
        /// offered.
        /// </summary>
        public bool IsNextMultiBoostAvailable
        {
            get
            {
                if (Slider.IsActive && Slider.CurrentSystemCombinationVm.Code != "multi")
                    return false;

                return NumberOfSelections > 0 && MultipleBoost.HasNextBonus;
            }
        }

        public bool HasMultipleBoostWarning
        {
            get { return _multipleBoostWarningTranslationKey != null && !_multipleBoostWarningTranslationKey.IsEmpty; }
        }

        public AppSportTranslationVm MultipleBoostWarningTranslationKey
        {
            get { return _multipleBoostWarningTranslationKey; }
            set
            {
                _multipleBoostWarningTranslationKey = value;
                RaisePropertyChanged(() => MultipleBoostWarningTranslationKey);
                RaisePropertyChanged(() => HasMultipleBoostWarning);
                RaisePropertyChanged(() => HasMultipleInvalidReasonOrHasMultipleBoostWarning);
                RaisePropertyChanged(() => MultipleBoostWarningOrMultipleInvalidReasonTranslationKey);
            }
        }

        /// <summary>
        /// Compares the reference against Empty. The multiple's invalid reason wins over the boost
        /// warning whenever it is not that instance.
        /// </summary>
        public AppSportTranslationVm MultipleBoostWarningOrMultipleInvalidReasonTranslationKey
        {
            get
            {
                return (_multipleInvalidReasonTranslationKey != AppSportTranslationVm.Empty)
                    ? _multipleInvalidReasonTranslationKey
                    : _multipleBoostWarningTranslationKey;
            }
        }

        /// <summary>
        /// Returns null when no boost object exists, rather than throwing.
        /// </summary>
        public AppSportTranslationVm NextBonusTranslationKey
        {
            get
            {
                return MultipleBoost == null ? null : MultipleBoost.NextBonusTranslationKey;
            }
        }

        #endregion

        #region System

        /// <summary>
        /// Fields are assigned directly because the SelectedSystem setter writes back to the
        /// service and runs SynchronizeAll, which cannot run before the slider exists.
        /// </summary>
        private void InitSystems()
        {
            _systemCombinationVms = new List<AppSystemCombinationVm>();
            _systemStake = new StakeViewModel(_bettingSlipService.GetSystemsStake(), 0);
            _selectedSystem = _bettingSlipService.GetSelectedSystem();
            _spinnerSystemEnable = true;
            SystemStake.PropertyChanged += SystemStake_PropertyChanged;
            RaisePropertyChanged(() => SelectedSystem);
        }

        /// <summary>
        /// System mode requires an available system, an inactive slider and a valid multiple. The
        /// selected system is refreshed through the field, because the property setter would write
        /// it back to the service and start another sync.
        /// </summary>
        private void SynchronizeSystems()
        {
            SystemModeActivate = _bettingSlipService.SystemIsAvailable() && !_bettingSlipService.IsSliderActive &&
                                 _bettingSlipService.IsMultipleValid();
            SystemsAvailable = _bettingSlipService.GetSystemsAvailable();
            SystemOddsInfoText = _bettingSlipService.GetSystemsOdds().ToString();
            SystemMaxWinnings = _bettingSlipService.IsMultipleValid()
                ? _bettingSlipService.GetSystemPotentialWinnings(true)
                : 0;
            _selectedSystem = _bettingSlipService.GetSelectedSystem();
            RaisePropertyChanged(() => SelectedSystem);
            EnableSystem(_bettingSlipService.IsMultipleValid() && !DeleteModeActivate &&
                         _sportUserContext.IsBettingAllowed);
        }

        /// <summary>
        /// Only a Stake change is pushed to the service, mirroring the multiple stake handler.
        /// </summary>
        private void SystemStake_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Stake")
            {
                _bettingSlipService.SetSystemStake(_systemStake.Stake);
                SynchronizeAll();
            }
        }

        /// <summary>
        /// The stake entry and the system spinner are always enabled or disabled together.
        /// </summary>
        private void EnableSystem(bool enable)
        {
            SystemStake.EditEnable = enable;
            SpinnerSystemEnable = enable;
        }

        public bool SpinnerSystemEnable
        {
            get { return _spinnerSystemEnable; }
            set
            {
                if (_spinnerSystemEnable != value)
                {
                    _spinnerSystemEnable = value;
                    RaisePropertyChanged(() => SpinnerSystemEnable);
                }
            }
        }

        /// <summary>
        /// Both collapsed flags depend on system mode, so they are raised together with it.
        /// </summary>
        public bool SystemModeActivate
        {
            get { return _systemModeActivate; }
            set
            {
                if (_systemModeActivate != value)
                {
                    _systemModeActivate = value;
                    RaisePropertyChanged(() => SystemModeActivate);
                    RaisePropertyChanged(() => IsMultiCollapsed);
                    RaisePropertyChanged(() => IsSystemCollapsed);
                }
            }
        }

        public StakeViewModel SystemStake
        {
            get { return _systemStake; }
        }

        public List<AppSystemCombinationVm> SystemsAvailable
        {
            get { return _systemCombinationVms; }
            set
            {
                _systemCombinationVms = value;
                RaisePropertyChanged(() => SystemsAvailable);
            }
        }

        /// <summary>
        /// Used by the bound spinner: the choice is stored in the service and a full sync
        /// recomputes the system odds and winnings.
        /// </summary>
        public AppSystemCombinationVm SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                _selectedSystem = value;
                RaisePropertyChanged(() => SelectedSystem);
                _bettingSlipService.SetSelectedSystem(SelectedSystem);
                SynchronizeAll();
            }
        }

        public string SystemOddsInfoText
        {
            get { return _systemOddsInfoText; }
            set
            {
                if (_systemOddsInfoText != value)
                {
                    _systemOddsInfoText = value;
                    RaisePropertyChanged(() => SystemOddsInfoText);
                }
            }
        }

        public decimal SystemMaxWinnings
        {
            get { return _systemMaxWinnings; }
            set
            {
                if (_systemMaxWinnings != value)
                {
                    _systemMaxWinnings = value;
                    RaisePropertyChanged(() => SystemMaxWinnings);
                }
            }
        }

        /// <summary>
        /// Only asks the service to recompute; the displayed values change on the next
        /// SynchronizeAll.
        /// </summary>
        public void RecomputeSystems()
        {
            _bettingSlipService.RecomputeSystems();
        }

        public bool IsSystemCollapsed
        {
            get { return _bettingSlipService.GetIsSystemCollapsed() && _systemModeActivate; }
            set
            {
                _bettingSlipService.SetIsSystemCollapsed(value);
                RaisePropertyChanged(() => IsSystemCollapsed);
            }
        }

        #endregion

        #region Slider

        public BettingSlipSliderViewModel Slider
        {
            get { return _slider; }
        }

        public bool SliderAvailable
        {
            get { return _sliderAvailable; }
            set
            {
                _sliderAvailable = value;
                RaisePropertyChanged(() => SliderAvailable);
            }
        }

        /// <summary>
        /// The slider refreshes itself from the service first. It is then hidden in delete mode and
        /// enabled only when the multiple is valid and delete mode is off.
        /// </summary>
        private void SynchronizeSlider()
        {
            Slider.SynchronizeSlider();
            SliderAvailable = Slider.SliderAvailable && !DeleteModeActivate;
            EnableSlider(_bettingSlipService.IsMultipleValid() && !DeleteModeActivate);
        }

        private void SliderOnSelectedSystemChanged(AppSystemCombinationVm selectedSystem, int selectedSystemIndex)
        {
            SynchronizeAll();
        }

        private void SliderStake_PropertyChanged()
        {
            SynchronizeAll();
        }

        private void SliderOnActiveChanged(bool isActive)
        {
            ManageEnablingControlDependingOnTheSliderActivation_with_SynchronizeAll();
        }

        /// <summary>
        /// Applies the slider's effect on the other panels immediately, then runs a full sync. The
        /// sync sets SystemModeActivate again with the extra multiple validity check from
        /// SynchronizeSystems.
        /// </summary>
        private void ManageEnablingControlDependingOnTheSliderActivation_with_SynchronizeAll()
        {
            ManageMultiModeActivate();
            SystemModeActivate = _bettingSlipService.SystemIsAvailable() && !_bettingSlipService.IsSliderActive;
            EnableSelections(!_bettingSlipService.IsSliderActive);
            SynchronizeAll();
        }

        private void EnableSlider(bool enable)
        {
            Slider.Enable(enable);
        }

        public IMvxCommand GoToPreLive
        {
            get { return _goToPreLive = _goToPreLive ?? new Command(GoToPreLiveFunction); }
        }

        /// <summary>
        /// The service returns whether the mode actually changed; the tab counters are recomputed
        /// only then.
        /// </summary>
        private void GoToPreLiveFunction()
        {
            if (BettingInProgress) return;
            if (_bettingSlipService.GoToPreLive())
            {
                ComputeModePreLiveIndicators();
            }
        }

        /// <summary>
        /// In pre-live mode only the other tab's count is shown. For example, 3 live selections
        /// give NumberOfLive "3" and show it, while 0 gives "0" and hides it.
        /// </summary>
        private void ComputeModePreLiveIndicators()
        {
            NumberOfPreLive = "";
            ShowNumberOfPreLive = false;
            int number = _bettingSlipService.GetNumberOfLiveSelections();
            NumberOfLive = number.ToString();
            ShowNumberOfLive = number > 0;
        }

        public IMvxCommand GoToLive
        {
            get { return _goToLive = _goToLive ?? new Command(GoToLiveFunction); }
        }

        private void GoToLiveFunction()
        {
            if (BettingInProgress) return;
            if (_bettingSlipService.GoToLive())
            {
                ComputeModeLiveIndicators();
            }
        }

        private void SynchronizePreLiveAndLiveIndicators()
        {
            if (_bettingSlipService.CurrentModeIsPreLive())
            {
                ComputeModePreLiveIndicators();
            }
            else
            {
                ComputeModeLiveIndicators();
            }
        }

        /// <summary>
        /// Mirror of the pre-live case: in live mode only the pre-live count is shown, and the live
        /// counter is blanked.
        /// </summary>
        private void ComputeModeLiveIndicators()
        {
            int number = _bettingSlipService.GetNumberOfPreLiveSelections();
            NumberOfPreLive = number.ToString();
            ShowNumberOfPreLive = number > 0;
            NumberOfLive = "";
            ShowNumberOfLive = false;
        }

        #endregion

        #region Slider_Portage_ManageEnable

        public bool IsPreliveMode()
        {
            return _bettingSlipService.CurrentModeIsPreLive();
        }

        public bool IsLiveMode()
        {
            return !_bettingSlipService.CurrentModeIsPreLive();
        }

        public string NumberOfPreLive
        {
            get { return _numberOfPreLive; }
            set
            {
                _numberOfPreLive = value;
                RaisePropertyChanged(() => NumberOfPreLive);
            }
        }

        public bool ShowNumberOfPreLive
        {
            get { return _showNumberOfPreLive; }
            set
            {
                _showNumberOfPreLive = value;
                RaisePropertyChanged(() => ShowNumberOfPreLive);
            }
        }

        public string NumberOfLive
        {
            get { return _numberOfLive; }
            set
            {
                _numberOfLive = value;
                RaisePropertyChanged(() => NumberOfLive);
            }
        }

        public bool ShowNumberOfLive
        {
            get { return _showNumberOfLive; }
            set
            {
                _showNumberOfLive = value;
                RaisePropertyChanged(() => ShowNumberOfLive);
            }
        }

        #endregion

        #region Selection List - Delete Selection

        /// <summary>
        /// The query is lazy, so the marked selections are read when the service enumerates them.
        /// Delete mode is then toggled, which is expected to switch it off, and a sync follows.
        /// </summary>
        private void RemoveSelectedSelectionsFunction()
        {
            if (BettingInProgress) return;
            IEnumerable<IAppSelectionBettingSlipVm> selectionsToDelete = Selections
                .Where(s => s.SelectedForRemoval)
                .Select(s => s.Selection);
            _bettingSlipService.RemoveSelections(selectionsToDelete);

            ToggleDeleteModeFunction();
        }

        /// <summary>
        /// Changing DeleteModeActivate sets the mode on every selection and clears marks when
        /// leaving; SynchronizeAll then re-enables or disables the panels.
        /// </summary>
        private void ToggleDeleteModeFunction()
        {
            if (BettingInProgress) return;
            DeleteModeActivate = !DeleteModeActivate;
            SynchronizeAll();
        }

        /// <summary>
        /// All returns true for an empty list, so an empty slip reports every selection as marked.
        /// </summary>
        private void SynchronizeDeleteMode()
        {
            AreAllSelectionsSelectedForRemoval = Selections.All(s => s.SelectedForRemoval);
        }

        /// <summary>
        /// Unmarks everything when all are marked, and otherwise marks every selection.
        /// </summary>
        public void DoSelectAllSelectionsForRemovalCommand()
        {
            MarkAllSelectionsForRemoval(!AreAllSelectionsSelectedForRemoval);
        }

        /// <summary>
        /// Each mark change can raise the selection's PropertyChanged, whose handler runs
        /// SynchronizeAll and so refreshes AreAllSelectionsSelectedForRemoval.
        /// </summary>
        public void MarkAllSelectionsForRemoval(bool selectAllForRemoval)
        {
            foreach (SelectionBettingSlipViewModel selection in Selections)
            {
                selection.SelectedForRemoval = selectAllForRemoval;
            }
        }

        /// <summary>
        /// The setter propagates the mode to every selection before raising its own notification.
        /// </summary>
        public bool DeleteModeActivate
        {
            get { return _deleteModeActivate; }
            set
            {
                if (_deleteModeActivate != value)
                {
                    _deleteModeActivate = value;
                    EnableDeleteModeSelections(_deleteModeActivate);
                    RaisePropertyChanged(() => DeleteModeActivate);
                }
            }
        }

        public bool AreAllSelectionsSelectedForRemoval
        {
            get { return _areAllSelectionsSelectedForRemoval; }
            set
            {
                if (value == _areAllSelectionsSelectedForRemoval) return;
                _areAllSelectionsSelectedForRemoval = value;
                RaisePropertyChanged(() => AreAllSelectionsSelectedForRemoval);
            }
        }

        public IMvxCommand GoToDeleteMode
        {
            get { return _goToDeleteMode = _goToDeleteMode ?? new Command(ToggleDeleteModeFunction); }
        }

        public IMvxCommand SelectAllSelectionsForRemoval
        {
            get
            {
                return _selectAllSelectionsForRemovalCommand =
                    _selectAllSelectionsForRemovalCommand ?? new MvxCommand(DoSelectAllSelectionsForRemovalCommand);
            }
        }

        public IMvxCommand RemoveSelectedSelections
        {
            get { return _removeSelectedSelections = _removeSelectedSelections ?? new Command(RemoveSelectedSelectionsFunction); }
        }

        #endregion

        #region Comon

        /// <summary>
        /// The keyboard configuration is loaded once, during Init.
        /// </summary>
        private void LoadConfigCustomKeyBoards()
        {
            _configKeyBoard = _bettingSlipService.GetConfigCustomKeyBoards();
        }

        /// <summary>
        /// x is the column and y the row, both counted from 1; the arrays are indexed row first,
        /// zero-based. For example, x 3 and y 2 read element [1, 2].
        /// </summary>
        private string GetBtnLabel(int x, int y, bool isKeyboardAmount)
        {
            return isKeyboardAmount ? _configKeyBoard.BtnTabAmountLabel[y - 1, x - 1] : _configKeyBoard.BtnTabLabel[y - 1, x - 1];
        }

        private string GetBtnValue(int x, int y, bool isKeyboardAmount)
        {
            return isKeyboardAmount ? _configKeyBoard.BtnTabAmountValue[y - 1, x - 1] : _configKeyBoard.BtnTabValue[y - 1, x - 1];
        }

        /// <summary>
        /// Fixed positions carry actions. Column 4, row 3 is Delete; column 1, row 4 is Cancel on
        /// the amount keyboard and Close on the other one; column 2, row 4 is Confirm. Every other
        /// key has no action. Text and value come from the same grid cell.
        /// </summary>
        public BtnConfig GetBtnConfig(int x, int y, bool isKeyboardAmount)
        {
            BtnAction btnAction = BtnAction.None;
            if (x == 4 && y == 3) btnAction = BtnAction.Delete;
            if (x == 1 && y == 4) btnAction = isKeyboardAmount ? BtnAction.Cancel : BtnAction.Close;
            if (x == 2 && y == 4) btnAction = BtnAction.Confirm;
            return new BtnConfig()
            {
                Text = GetBtnLabel(x, y, isKeyboardAmount),
                Value = GetBtnValue(x, y, isKeyboardAmount),
                Action = btnAction
            };
        }

        public void CancelPendingOperations()
        {
        }

        #endregion

        /// <summary>
        /// These explicit interface members forward to the inherited members of the same name, so
        /// callers holding only IBettingSlipViewModel can use them.
        /// </summary>
        Task IBettingSlipViewModel.StartTask => StartTask;

        bool IBettingSlipViewModel.IsBusy => IsBusy;

        Task IBettingSlipViewModel.ExecuteAsync(Func<CancellationToken, Task> task, bool rethrowCancel, bool showsLoadingBar)
            => ExecuteAsync(task, rethrowCancel, showsLoadingBar);

        Task<T> IBettingSlipViewModel.ExecuteAsync<T>(Func<CancellationToken, Task<T>> task, bool rethrowCancel, bool showsLoadingBar)
            => ExecuteAsync<T>(task, rethrowCancel, showsLoadingBar);

        bool IBettingSlipViewModel.ShowViewModel<TViewModel>(object parameterValuesObject)
            => ShowViewModel<TViewModel>(parameterValuesObject);

        bool IBettingSlipViewModel.ShowViewModel(Type typeViewModel)
            => ShowViewModel(typeViewModel);
    }
}
