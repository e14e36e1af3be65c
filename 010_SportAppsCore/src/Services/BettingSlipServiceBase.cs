/*
 * Keeps the betting slip's selections in one list shared by live and prelive bets, and coordinates
 * helper services for multiples, multiple boosts, systems, slider combinations and bet placement.
 * Each helper is built with this instance and reads the slip through it. Selection clicks arrive
 * through the messenger and are toggled into the list; the current mode then filters which part of
 * the list most queries see. After every change, ManageSomeSelectionHasChanged zeroes stakes that
 * no longer apply and recomputes systems before the slider, and messages are published so views
 * can redraw. Refreshes ask the API proxy for current odds and status and drop selections it no
 * longer returns. Placing a bet delegates to the placement service, then builds a taxed recap of
 * the placed stakes (or an error recap) before stakes are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Global.Core.Events;
using Global.Core.Helpers;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.Common.Extensions;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// Generic over the recap type so a subclass can build its own recap through
    /// CreateBetPlacementRecap; the new() constraint is what lets the base create one with an
    /// object initializer.
    /// </summary>
    public abstract class BettingSlipServiceBase<TAppRecapBetPlacementVm> : IBettingSlipServiceBase<TAppRecapBetPlacementVm>, IBettingSlipService
        where TAppRecapBetPlacementVm : AppRecapBetPlacementVm, new()
    {
        #region Fields

        private readonly IMessenger _messenger;
        protected readonly ISportUserContext SportUserContext;
        private readonly IBettingSlipStore _bettingSlipStore;
        private readonly IErrorHandler _errorHandler;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ISportApiClientProxy _sportApiClientProxy;
        protected readonly IBettingSlipConfigurationService BettingSlipConfigurationService;

        private readonly BettingSlipMultiService _bettingSlipMultiService;
        private readonly BettingSlipMultiBoostService _bettingSlipMultiBoostService;
        private readonly BettingSlipSystemService _bettingSlipSystemService;
        private readonly BettingSlipSliderService _bettingSlipSliderService;
        private readonly BettingSlipBetPlacementService _bettingSlipApiClientService;

        /// <summary>
        /// Holds selections of both modes together; GetSelections filters by _bettingSlipMode,
        /// while GetAllSelections and the capacity and mode checks look at the whole list.
        /// </summary>
        private readonly List<IAppSelectionBettingSlipVm> _selections;
        /// <summary>
        /// The tokens are kept in fields because an MvvmCross messenger subscription stays active
        /// only while its token is referenced.
        /// </summary>
        private readonly MvxSubscriptionToken _tokenSelectionAdd;
        private readonly MvxSubscriptionToken _tkLanguageChanged;
        private readonly MvxSubscriptionToken _tkSportUserContextChanged;

        /// <summary>
        /// Chooses which half of _selections GetSelections returns; it is changed through
        /// ChangeMode and, after bulk removals, directly in RemoveSelections.
        /// </summary>
        private BettingSlipMode _bettingSlipMode;

        /// <summary>
        /// Null until ComputeMultipleValidity runs, and IsMultipleValid treats null as invalid, so
        /// multiple and system stakes are ignored in totals until validity has been computed.
        /// </summary>
        private AppBettingSlipMultipleValidityVm _multipleValidity;
        /// <summary>
        /// Filled by ComputeMultipleBoost; ComputeMultiStakeRecap calls that method right before
        /// reading the amount, limit flag and percentage from it.
        /// </summary>
        private ViewModels.BettingSlipMultiBoostViewModel _multipleBoostSnapshot;

        private bool _isMultiCollapsed;
        private bool _isSystemCollapsed;

        /// <summary>
        /// Reset to null when a placement starts and by ClearBetPlacementRecap; assigned again by
        /// either BuildRecapStakes or HandleErrorInBetPlacement.
        /// </summary>
        protected TAppRecapBetPlacementVm _betPlacementRecap;
        #endregion

        /// <summary>
        /// Exposes the same object as _betPlacementRecap, typed as the base recap;
        /// ConcreteBetPlacementRecap gives the subclass type.
        /// </summary>
        public virtual AppRecapBetPlacementVm BetPlacementRecap
        {
            get { return _betPlacementRecap; }
        }

        /// <summary>
        /// Construction order matters: the configuration service is created before the factories
        /// because CreateBettingSlipMultiService reads the BettingSlipConfigurationService field,
        /// and the system service is created before the slider service that receives it.
        /// </summary>
        protected BettingSlipServiceBase(IMessenger messenger, ISportApiClientProxy sportApiClientProxy, ISportUserContext sportUserContext, ISportOddsService sportOddsService,
                                         IBettingSlipStore bettingSlipStore, IErrorHandler errorHandler, IMessageBoxService messageBoxService)
        {
            _sportApiClientProxy = sportApiClientProxy;
            _messenger = messenger;
            SportUserContext = sportUserContext;
            _bettingSlipStore = bettingSlipStore;
            _errorHandler = errorHandler;
            _messageBoxService = messageBoxService;
            _selections = new List<IAppSelectionBettingSlipVm>();


            // Selection clicks are delivered on the main thread; language and user-context changes
            // go to async handlers that await server refreshes.
            _tokenSelectionAdd = _messenger.SubscribeOnMainThread<SelectionClickMessage>(ReactToSelectionClick);
            _tkLanguageChanged = _messenger.AsyncSubscribe<LanguageChanged>(HandleLanguageChanged);
            _tkSportUserContextChanged = _messenger.AsyncSubscribe<SportUserContextChanged>(HandleSportUserContextChanged);

            BettingSlipConfigurationService = new BettingSlipConfigurationService(this, SportUserContext);
            // These factory calls are virtual calls from a constructor, so an override runs before
            // the derived class's constructor body and can rely only on base fields already
            // assigned above.
            _bettingSlipMultiService = CreateBettingSlipMultiService(sportOddsService);
            _bettingSlipMultiBoostService = CreateBettingSlipMultiBoostService();
            _bettingSlipSystemService = new BettingSlipSystemService(this, BettingSlipConfigurationService);
            _bettingSlipSliderService = new BettingSlipSliderService(this, _bettingSlipSystemService, BettingSlipConfigurationService);
            _bettingSlipApiClientService = new BettingSlipBetPlacementService(this, _sportApiClientProxy);

            // The multiple section starts expanded and the system section collapsed.
            _isMultiCollapsed = false;
            _isSystemCollapsed = true;

            // Starts empty; nothing else in this class writes to it.
            InvalidSingleSelectionsIds = new HashSet<int>();
        }

        /// <summary>
        /// Override point so a subclass can supply its own boost service.
        /// </summary>
        protected virtual BettingSlipMultiBoostService CreateBettingSlipMultiBoostService()
        {
            return new BettingSlipMultiBoostService(SportUserContext, this);
        }

        /// <summary>
        /// Override point for the multiple service; it runs after BettingSlipConfigurationService
        /// is set, so the field is safe to pass along.
        /// </summary>
        protected virtual BettingSlipMultiService CreateBettingSlipMultiService(ISportOddsService sportOddsService)
        {
            return new BettingSlipMultiService(this, BettingSlipConfigurationService, sportOddsService);
        }

        #region IBettingSlipServices

        /// <summary>
        /// Sets all stakes for singles and multiple to zero
        /// </summary>
        public void ClearAllStakes()
        {
            // default(decimal) is zero, so every stake below is reset to 0.
            var stakeDefaultValue = default(decimal);
            // Only the current mode's selections are visited, so single stakes on the other mode's
            // selections are kept.
            foreach (var item in GetSelections())
            {
                item.SimpleStake = stakeDefaultValue;
            }

            // Slider and multiple stakes are reset together with the singles.
            SetSliderStake(stakeDefaultValue);
            SetMultipleStake(stakeDefaultValue);
        }

        #endregion

        #region Betting Slip

        /// <summary>
        /// The filter is lazy: the mode is read each time the result is enumerated, not when this
        /// method is called.
        /// </summary>
        public IEnumerable<IAppSelectionBettingSlipVm> GetSelections()
        {
            return _selections.Where(CurrentModeFilter);
        }

        /// <summary>
        /// Further narrows the current mode's selections to those whose status is Valid; stake
        /// totals, bet counts, checks and tax all use this set.
        /// </summary>
        public IEnumerable<IAppSelectionBettingSlipVm> GetSelectionsWithoutError()
        {
            return GetSelections().Where(s => s.Status == EnumSelectionStatus.Valid);
        }

        /// <summary>
        /// Returns the underlying list itself, covering both modes, so enumerating it while the
        /// slip changes would fail.
        /// </summary>
        public IEnumerable<IAppSelectionBettingSlipVm> GetAllSelections()
        {
            return _selections;
        }

        /// <summary>
        /// Looks through both modes, so clicking a selection that sits in the other mode's half
        /// still removes it.
        /// </summary>
        public bool IsSelectionInBettingSlip(int selectionId)
        {
            return GetAllSelections().Any(s => s.Id == selectionId);
        }

        /// <summary>
        /// Number of selections
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfSelections()
        {
            // Counts the current mode's selections by enumerating the lazy filter.
            var numberOfSelections = GetSelections();
            return numberOfSelections != null ? numberOfSelections.Count() : 0;
        }
        /// <summary>
        /// Counts by the given live flag rather than by the current mode; ToggleSelection uses this
        /// to apply the maximum separately to live and prelive selections.
        /// </summary>
        public int GetNumberOfSelections(bool isLive)
        {
            return isLive ? GetNumberOfLiveSelections() : GetNumberOfPreLiveSelections();
        }

        /// <summary>
        /// Counts the whole list, both modes included.
        /// </summary>
        public int GetNumberOfAllSelections()
        {
            var numberOfSelections = GetAllSelections();
            return numberOfSelections != null ? numberOfSelections.Count() : 0;
        }

        /// <summary>
        /// Resolves the clicked selection's view model through the current offer service, toggles
        /// it, and on an add either opens the slip or requests an animation. A null message returns
        /// silently; a missing offer service or selection is reported through Mvx.Exception and
        /// nothing is toggled.
        /// </summary>
        public void ReactToSelectionClick(SelectionClickMessage selectionClickEvent)
        {
            if (selectionClickEvent == null)
                return;

            var selectionId = selectionClickEvent.SelectionId;

            var selectionService = CurrentBettingSlipOfferServiceContainer.CurrentBettingSlipOfferService;

            if (selectionService == null)
            {
                Mvx.Exception("ReactToSelectionClick - unable to find ICurrentBettingSlipOfferService");
                return;
            }

            // Récupérer le modèle à partir de l'id de sélection
            var selection = selectionService.GetSelectionBettingSlipVm(selectionId);

            if (selection == null)
            {
                Mvx.Exception("ReactToSelectionClick - unable to find selection=" + selectionId);
                return;
            }

            // Changer le toggle
            var isAdded = ToggleSelection(selection);
            if (isAdded)
            {
                // The count covers both modes, so the slip opens only when this live selection is
                // the first and only one in the whole slip; every other add, prelive ones
                // included, publishes an animation request instead.
                if (_selections.Count == 1 && selection.IsLive)
                {
                    BroadCastOpenBettingSlip();
                }
                else
                {
                    _messenger.Publish(new SelectionAnimationRequestMessage(this, selectionClickEvent));
                }
            }
        }
        #endregion

        #region Selections

        /// <summary>
        /// Removes the selection when any mode holds its Id; otherwise adds it if capacity and odds
        /// allow and switches to its mode. Returns true only when a selection was added, and after
        /// any path except the capacity refusal it recomputes stakes and systems and broadcasts the
        /// change.
        /// </summary>
        public virtual bool ToggleSelection(IAppSelectionBettingSlipVm selection)
        {
            var r = false;
            if (IsSelectionInBettingSlip(selection.Id))
            {
                RemoveSelection(selection);
            }
            else
            {
                // Example: with a maximum of 20 and 20 prelive selections, a 21st prelive click
                // shows the error, while a live click is still accepted because live selections
                // are counted apart.
                if (GetNumberOfSelections(selection.IsLive) >= SportUserContext.MaximumNumberOfStakes)
                {
                    // The message box task is not awaited, and the early return skips the
                    // recompute and all broadcasts.
                    _messageBoxService.ShowAsync(
                        SportTranslationKeys.PopUpTitleError.Translate(),
                        SportTranslationKeys.BettingSlipMaxSelection.Translate(),
                        "OK");
                    return false;
                }

                // A selection at odds of 1 or below is not added, yet the method still recomputes,
                // broadcasts its Id and returns false.
                if (selection.Odds > 1)
                {
                    AddSelection(selection);
                    r = true;

                    // When the mode actually changes, ChangeMode already recomputes and broadcasts
                    // with the mode-change flag, so the recompute below runs a second time in that
                    // case.
                    ChangeMode(selection.IsLive ? BettingSlipMode.Live : BettingSlipMode.Prelive);
                }
            }

            // Runs after every add or remove so multiple, system and slider stakes are zeroed when
            // too few selections remain and the system lists match the new set.
            ManageSomeSelectionHasChanged();

            BroadCastThatOneSelectionInTheListIsUpdated(selection.Id);

            // Closes the slip only when the whole list is empty, not just the current mode's half.
            if (_selections.IsNullOrEmpty())
            {
                BroadCastCloseBettingSlip();
            }

            return r;
        }

        /// <summary>
        /// Bulk remove of selections.
        /// </summary>
        /// <param name="selections"></param>
        public void RemoveSelections(IEnumerable<IAppSelectionBettingSlipVm> selections)
        {
            // Removes the given selections in one pass, notifying per Id, then fixes the mode,
            // recomputes once and publishes a single list update. An empty input returns before
            // any recompute or broadcast.
            if (selections == null) throw new ArgumentNullException("selections");

            // Copied to a list first because callers such as ClearSelectionsOfCurrentMode pass the
            // lazy GetSelections query over _selections, which RemoveSelection changes inside the
            // loop.
            var selectionsList = selections.ToList();

            if (!selectionsList.Any()) return;

            // The event delegate is read once before the loop, so handlers added while removing
            // are not called for this batch.
            var toto = SelectionIdUpdateHandler;

            foreach (var selection in selectionsList)
            {
                RemoveSelection(selection);
                _messenger.Publish(new BettingSlipSelectionIdUpdateMessage(this, selection.Id));
                if (toto != null)
                {
                    toto(new SelectionIdUpdateArgs() { UpdatedSelectionId = selection.Id });
                }
            }
            // Mode correction after removal: with no prelive selections left the mode becomes
            // Live, even when the slip is now empty; with prelive but no live it becomes Prelive;
            // with both present it stays. It is set directly, so no mode-change broadcast is sent.
            var hasLive = GetNumberOfLiveSelections() > 0;
            var hasPrelive = GetNumberOfPreLiveSelections() > 0;

            // Si 0 selection prelive
            if (!hasPrelive)
                _bettingSlipMode = BettingSlipMode.Live;
            else if (!hasLive)
                _bettingSlipMode = BettingSlipMode.Prelive;
            


            ManageSomeSelectionHasChanged();

            // This list update carries the mode-change flag as false, even when the mode was
            // corrected above.
            BroadCastThatTheSelectionListIsUpdated();

            if (_selections.IsNullOrEmpty())
            {
                BroadCastCloseBettingSlip();
            }
        }

        public void ClearSelectionsOfCurrentMode()
        {
            RemoveSelections(GetSelections());
        }

        /// <summary>
        /// No duplicate check here; ToggleSelection checks IsSelectionInBettingSlip before calling
        /// it.
        /// </summary>
        private void AddSelection(IAppSelectionBettingSlipVm selection)
        {
            _selections.Add(selection);
        }

        /// <summary>
        /// Matches by Id rather than by reference, so a different view-model instance for the same
        /// selection still removes the stored one; only the first match is removed.
        /// </summary>
        private void RemoveSelection(IAppSelectionBettingSlipVm selection)
        {
            var currentSelection = _selections.FirstOrDefault(s => s.Id == selection.Id);
            if (currentSelection != null)
                _selections.Remove(currentSelection);
        }

        #endregion

        #region BroadCast

        /// <summary>
        /// Uses the current mode's count. Example: with 1 selection the multiple stake goes to
        /// zero; with 2 in prelive mode the system and slider stakes also go to zero, while in live
        /// mode they are kept.
        /// </summary>
        private void ManageSomeSelectionHasChanged()
        {
            int selectionsCount = GetNumberOfSelections();

            if (selectionsCount < 2)
                SetMultipleStake(decimal.Zero);

            if (selectionsCount < 3 && CurrentModeIsPreLive())
            {
                SetSystemStake(decimal.Zero);
                SetSliderStake(decimal.Zero);
            }

            // Systems are computed before the slider because ComputeSystemSlider reads the system
            // service's results.
            _bettingSlipSystemService.ComputeSystems();
            ComputeSystemSlider();
        }

        /// <summary>
        /// Publishes the count of all selections, both modes; the flag tells listeners whether the
        /// update comes from a mode switch.
        /// </summary>
        private void BroadCastThatTheSelectionListIsUpdated(bool isBettingSlipCurrentModeChanging = false)
        {
            _messenger.Publish(new BettingSlipSelectionListUpdateMessage(this, GetNumberOfAllSelections(), isBettingSlipCurrentModeChanging));
        }

        public void BroadCastCloseBettingSlip()
        {
            _messenger.Publish(new BettingSlipCloseMessage(this));
        }

        private void BroadCastOpenBettingSlip()
        {
            _messenger.Publish(new BettingSlipOpenMessage(this));
        }

        /// <summary>
        /// Publishes the list update first, then the Id update, then raises
        /// SelectionIdUpdateHandler for direct subscribers.
        /// </summary>
        private void BroadCastThatOneSelectionInTheListIsUpdated(int updatedSelectionId)
        {
            BroadCastThatTheSelectionListIsUpdated();

            _messenger.Publish(new BettingSlipSelectionIdUpdateMessage(this, updatedSelectionId));

            if (SelectionIdUpdateHandler != null)
            {
                SelectionIdUpdateHandler(new SelectionIdUpdateArgs { UpdatedSelectionId = updatedSelectionId });
            }
        }

        #endregion


        #region IBettingSlipService's of BettingSlipServiceBase


        public event MySelectionIdUpdateHandler SelectionIdUpdateHandler;

        /// <summary>
        /// Given the betting slip mode, returns the filter over IAppSelectionBettingSlipVm
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool CurrentModeFilter(IAppSelectionBettingSlipVm s)
        {
            return s.IsLive == (_bettingSlipMode == BettingSlipMode.Live);
        }

        /// <summary>
        /// A LoggedIn action returns without refreshing; every other action refreshes both modes
        /// with translations.
        /// </summary>
        private async Task HandleSportUserContextChanged(SportUserContextChanged sportUserContextChangedMessage)
        {
            //Wining the language change race !
            var action = sportUserContextChangedMessage.ActionType;
            if (action == SportUserContextChangedActionType.LoggedIn)
            {
                return;
            }
            await RefreshAllSelections();
        }

        /// <summary>
        /// The slider systems are recomputed first, then every selection is refreshed with
        /// translations so event, market, selection and sport labels are reloaded.
        /// </summary>
        private async Task HandleLanguageChanged(LanguageChanged message)
        {
            ComputeSystemSlider();
            await RefreshAllSelections();
        }

        /// <summary>
        /// Refreshes the selections (mainly odds) in the betting slip
        /// </summary>
        private async Task RefreshAllSelections()
        {
            await RefreshPreLiveSelectionsAsync(true);
            await RefreshLiveSelectionsAsync(true);
        }

        /// <summary>
        /// Passes true as isPrelive, which selects selections whose IsLive is false.
        /// </summary>
        public async Task RefreshPreLiveSelectionsAsync(bool isLoadTranslations = false)
        {
            await RefreshSelectionsAsync(true, isLoadTranslations);
        }

        public async Task RefreshLiveSelectionsAsync(bool isLoadTranslations = false)
        {
            await RefreshSelectionsAsync(false, isLoadTranslations);
        }

        /// <summary>
        /// Sends one mode's selections to the API proxy and applies the response by Id. A selection
        /// missing from the response is removed from the slip with a warning; others get new odds,
        /// handicap, status and flags, plus labels when translations were asked for. A null
        /// response changes nothing, and any exception goes to the error handler, so callers never
        /// see it. Removals here do not recompute stakes or broadcast.
        /// </summary>
        private async Task RefreshSelectionsAsync(bool isPrelive, bool isLoadTranslations)
        {
            try
            {
                // Load all singles
                var selectionsInBs = GetAllSelections()
                    .Where(s => s.IsLive != isPrelive)
                    .ToList();


                // Refresh singles
                var refreshedSelections = await _sportApiClientProxy.RefreshSelectionsAsync(isPrelive, selectionsInBs, isLoadTranslations, CancellationToken.None);

                #region refresh

                if (refreshedSelections != null)
                {
                    // Indexes the response by selection Id so each slip selection can be matched
                    // regardless of response order.
                    var refreshedSelectionsById = refreshedSelections.ToDictionaryWithoutDuplicateKey(s => s.Id);

                    // Loops over the copied list, which is why removing from _selections inside
                    // the loop is allowed.
                    foreach (var bsSelection in selectionsInBs)
                    {
                        UpdatedCartSelection updatedCartSelection;
                        if (!refreshedSelectionsById.TryGetValue(bsSelection.Id, out updatedCartSelection))
                        {
                            Mvx.Warning("A selection in the betting slip can not be refreshed.", new { bsSelection.Id });
                            RemoveSelection(bsSelection);
                            continue;
                        }

                        // update selection
                        bsSelection.ChangeOdds(updatedCartSelection.Odds);
                        bsSelection.ChangeHandicap(updatedCartSelection.Handicap);
                        bsSelection.Status = updatedCartSelection.Status;
                        bsSelection.IsAvailableForMbb = updatedCartSelection.IsAvailableForMbb;
                        bsSelection.IsAvailableForCashOut = updatedCartSelection.IsAvailableForCashOut;

                        // Labels are overwritten only when translations were requested and the
                        // server sent resources.
                        if (isLoadTranslations && updatedCartSelection.Ressources != null)
                        {
                            bsSelection.EventName = updatedCartSelection.Ressources.EventLabel;
                            bsSelection.MarketName = updatedCartSelection.Ressources.MarketLabel;
                            bsSelection.RawSelectionName = updatedCartSelection.Ressources.SelectionLabel;
                            bsSelection.SportName = updatedCartSelection.Ressources.Sport.Name;
                        }
                    }
                }

                #endregion                 
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }


        /// <summary>
        /// Loads stored selections only when the slip is empty, so a second call after selections
        /// exist does nothing. The loaded list is refreshed (which may drop selections), then
        /// stakes and systems are recomputed and listeners notified; failures go to the error
        /// handler.
        /// </summary>
        public async Task InitializeSelectionsFromStoreAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (!_selections.Any())
                {
                    var selectionsFromStore = await _bettingSlipStore.LoadAsync();
                    _selections.Clear();
                    _selections.AddRange(selectionsFromStore);
                    await RefreshAllSelections();
                    ManageSomeSelectionHasChanged();
                    BroadCastThatTheSelectionListIsUpdated();
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
        #endregion

        #region CheckAmounts ?

        /// <summary>
        /// Clears all six limit flags, then sets them again from the current stakes. With the
        /// slider off it checks each valid single, then the multiple and system stakes; with the
        /// slider on only the slider stake against system winnings is checked. The flags only ever
        /// turn true within one run.
        /// </summary>
        public virtual void CheckStakeAmountsAndWinnings()
        {
            //Init
            SomeStakesAreTooLow = false;
            CombinedStakeIsTooLow = false;
            SomeStakesAreTooHigh = false;
            SomeOddsAreTooLow = false;
            SomePotentialWinningsAreTooHigh = false;
            SomePotentialWinningsTooLow = false;

            if (!IsSliderActive)
            {
                //Singles Stake and potential
                foreach (var a in GetSelectionsWithoutError())
                {
                    CheckSingle_Odds_Stake_Winnings(a);
                }

                //Multis Stake and potential
                if (!IsMultipleValid()) return;
                CheckCombinedStakeAndWinnings(GetMultipleStake(), GetMultiPotentialWinnings(false));
                CheckCombinedStakeAndWinnings(GetSystemsStake(), GetSystemPotentialWinnings(false));
            }
            else
            {
                CheckCombinedStakeAndWinnings(GetSliderStake(), GetSystemPotentialWinnings(false));
            }
        }

        /// <summary>
        /// Checks one single against the configured limits and returns false if any check fails,
        /// also raising the matching class-wide flags. Example: minimum 0.5, maximum 100, maximum
        /// winnings 1000, stake 200 at odds 6 sets too high (200 &gt; 100) and winnings too high
        /// (1200 &gt; 1000). A zero stake skips the stake checks, but the odds check always runs.
        /// </summary>
        protected bool CheckSingle_Odds_Stake_Winnings(IAppSelectionBettingSlipVm selection)
        {
            //INIT
            var r = true;

            var single_stake_value = selection.SimpleStake;

            //CHECK
            if (single_stake_value != decimal.Zero)
            {
                var min_single_stake_value = BettingSlipConfigurationService.MinimumStakeAmount;
                // The maximum depends on the mode: true is passed when the slip is not in prelive
                // mode.
                var max_single_stake_value = BettingSlipConfigurationService.MaximumStakeAmount(!CurrentModeIsPreLive());
                var max_potential_wining_stake_value = BettingSlipConfigurationService.MaximumPotentialWinning;

                if (StakeIsTooLow(min_single_stake_value, single_stake_value))
                {
                    r = false;
                    SomeStakesAreTooLow = true;
                }

                if (StakeIsTooHigh(max_single_stake_value, single_stake_value))
                {
                    r = false;
                    SomeStakesAreTooHigh = true;
                }

                var potentialWinings = single_stake_value * selection.Odds;
                if (MaxWinningIsTooHigh(max_potential_wining_stake_value, potentialWinings))
                {
                    r = false;
                    SomePotentialWinningsAreTooHigh = true;
                }
            }
            
            
            // Cleared before each check so a selection whose odds have risen above the minimum
            // loses its flag.
            selection.OddsTooLow = false;
            if (OddsIsTooLow(selection.Odds, BettingSlipConfigurationService.MinimumOddsLimit))
            {
                r = false;
                SomeOddsAreTooLow = true;
                selection.OddsTooLow = true;
            }

            return r;
        }

        /// <summary>
        /// A limit of zero or less disables this check, so an unconfigured maximum never flags
        /// anything; the stake helpers below follow the same rule.
        /// </summary>
        private static bool MaxWinningIsTooHigh(decimal maxWinnings, decimal potentialWinings)
        {
            return maxWinnings > decimal.Zero && potentialWinings > maxWinnings;
        }

        /// <summary>
        /// Unlike the other helpers, a minimum odds limit of zero is not skipped; it simply never
        /// flags positive odds.
        /// </summary>
        private static bool OddsIsTooLow(decimal odds, decimal minimumOddsLimit)
        {
            return odds < minimumOddsLimit;
        }

        private static bool StakeIsTooHigh(decimal maxStake, decimal stake)
        {
            return maxStake > decimal.Zero && stake > maxStake;
        }

        private static bool StakeIsTooLow(decimal minStake, decimal stake)
        {
            return minStake > decimal.Zero && stake < minStake;
        }

        /// <summary>
        /// Checks one combined stake (multiple, system or slider) against the same limits as
        /// singles. A zero stake is skipped entirely. Winnings lower than the stake set
        /// SomePotentialWinningsTooLow; for example a system stake of 10 with total system winnings
        /// of 8.
        /// </summary>
        protected void CheckCombinedStakeAndWinnings(decimal stake, decimal potentialWinings)
        {
            if (stake == decimal.Zero) return;

            var minCombinedStakeValue = BettingSlipConfigurationService.MinimumStakeAmount;
            var maxCombinedStakeValue = BettingSlipConfigurationService.MaximumStakeAmount(!CurrentModeIsPreLive());
            var maxWining = BettingSlipConfigurationService.MaximumPotentialWinning;

            if (minCombinedStakeValue > decimal.Zero && stake < minCombinedStakeValue)
            {
                // A combined stake below the minimum raises both the combined flag and the general
                // too-low flag.
                CombinedStakeIsTooLow = true;
                SomeStakesAreTooLow = true;
            }

            if (maxCombinedStakeValue > 0 && stake > maxCombinedStakeValue) SomeStakesAreTooHigh = true;

            if (maxWining > 0 && potentialWinings > maxWining) SomePotentialWinningsAreTooHigh = true;

            if (potentialWinings < stake) SomePotentialWinningsTooLow = true;

        }


        /// <summary>
        /// These flags are written by CheckStakeAmountsAndWinnings and its helpers and keep their
        /// last values until the next check.
        /// </summary>
        public bool SomePotentialWinningsTooLow { get; set; }

        public bool SomeStakesAreTooLow { get; set; }

        public bool SomeOddsAreTooLow { get; set; }

        public bool SomeStakesAreTooHigh { get; set; }

        public bool SomePotentialWinningsAreTooHigh { get; set; }

        public bool CombinedStakeIsTooLow { get; set; }

        /// <summary>
        /// Base behavior is false; a subclass overrides it to show invalid selections overlaid.
        /// </summary>
        public virtual bool ShouldInvalidSelectionsBeOverlayed
        {
            get { return false; }
        }

        public HashSet<int> InvalidSingleSelectionsIds { get; set; }


        #endregion

        #region IBettingSlipServices of BettingSlipServiceBase

        /// <summary>
        /// Sets the recap to null, so BetPlacementRecap returns null until the next placement.
        /// </summary>
        public void ClearBetPlacementRecap()
        {
            _betPlacementRecap = default(TAppRecapBetPlacementVm);
        }

        /// <summary>
        /// With the slider active the count comes from the slider service, or 0 if the multiple is
        /// invalid. Otherwise valid singles with a stake, plus one multiple bet, plus the system
        /// bet count. Example: 3 valid singles of which 2 have stakes, multiple stake 5 and system
        /// stake 0 give 2 + 1 + 0 = 3.
        /// </summary>
        public int GetNumberOfBets()
        {

            if (IsSliderActive)
            {
                return IsMultipleValid() ? _bettingSlipSliderService.GetSliderNumberOfBets() : 0;
            }
            // Singles count even when the multiple is invalid; only multiple and system bets
            // depend on multiple validity.
            var singlesNb = GetSelectionsWithoutError().Count(s => s.SimpleStake > 0);
            var multiNb = IsMultipleValid() && GetMultipleStake() > 0 ? 1 : 0;
            var systemNb = IsMultipleValid() && _bettingSlipSystemService.GetSystemsStake() > 0 ? _bettingSlipSystemService.GetSystemNumberOfBets() : 0;

            return singlesNb + multiNb + systemNb;
        }

        /// <summary>
        /// Example without slider: singles 10 and 5, multiple stake 4 and total system stake 6 give
        /// 25; if the multiple is invalid only the 15 from singles remains.
        /// </summary>
        public decimal GetTotalStake()
        {
            decimal totalStake;

            if (IsSliderActive)
            {
                totalStake = _bettingSlipSliderService.GetTotalSliderStake();
            }
            else
            {
                var singlesStakes = GetSelectionsWithoutError().Sum(s => s.SimpleStake);
                var multiStake = IsMultipleValid() ? _bettingSlipMultiService.MultipleStake : decimal.Zero;
                var systemStake = IsMultipleValid() ? _bettingSlipSystemService.GetTotalSystemStake() : decimal.Zero;

                totalStake = singlesStakes + multiStake + systemStake;
            }

            return totalStake;
        }

        /// <summary>
        /// With the slider active: slider winnings, plus the boost when the slider combination is a
        /// multiple, minus tax, which is flagged as multiple or system unless the combination is
        /// simple. Without the slider: singles, system and multiple winnings plus the boost on the
        /// multiple stake, minus tax. Example: singles 20, multiple 30, boost 3 and system 0 give
        /// 53 before tax. The boost is added before tax, so it is part of the taxed amount.
        /// </summary>
        public decimal GetPotentialWinnings()
        {
            decimal totalPotentialWinnings;

            if (IsSliderActive)
            {
                var potentialWinning = GetSliderPotentialWinnings();

                if (IsSliderMulti()) potentialWinning += GetMultiBoostAmount(GetSliderStake());

                //Taxe est on slider betting
                potentialWinning -= ComputeSliderTax(!IsSliderSimple(), potentialWinning);

                totalPotentialWinnings = potentialWinning;
            }
            else
            {
                decimal systemPotentialWinnings = GetSystemPotentialWinnings(false);
                decimal multiPotentialWinnings = GetMultiPotentialWinnings(false);

                decimal partPotentialWinnings = GetSinglePotentialWinnings(false) + systemPotentialWinnings + multiPotentialWinnings + GetMultiBoostAmount(GetMultipleStake());
                totalPotentialWinnings = partPotentialWinnings;

                //Taxe is not on slider betting
                totalPotentialWinnings -= ComputeNonSliderTax(systemPotentialWinnings, multiPotentialWinnings, partPotentialWinnings);
            }

            return totalPotentialWinnings;
        }

        /// <summary>
        /// Virtual so a subclass can redefine which slider combination counts as a multiple, as a
        /// simple bet, and what the slider pays.
        /// </summary>
        protected virtual bool IsSliderMulti()
        {
            return _bettingSlipSliderService.IsMultiCombinaison;
        }

        protected virtual bool IsSliderSimple()
        {
            return _bettingSlipSliderService.IsSimpleCombinaison;
        }

        protected virtual decimal GetSliderPotentialWinnings()
        {
            return _bettingSlipSliderService.GetSliderPotentialWinnings();
        }

        /// <summary>
        /// With the slider active it needs a positive slider stake and a combination code other
        /// than "simple"; a null combination compares as an empty code and so counts as multiple or
        /// system. Without the slider either a positive multiple stake or a positive system stake
        /// is enough.
        /// </summary>
        private bool IsMultipleOrSystem()
        {
            if (IsSliderActive)
            {
                if (GetSliderStake() > 0 && !string.Equals(this.SliderCurrentSystemCombination != null ? this.SliderCurrentSystemCombination.Code : string.Empty, "simple"))
                    return true;
            }
            else
            {
                if (GetMultipleStake() > 0 || GetSystemsStake() > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Example: 5 required selections, minimum odds 1.3, and current-mode odds 1.2, 1.5 and 2.0
        /// give 2 qualifying selections and 3 remaining. The result can be zero or negative once
        /// enough selections qualify.
        /// </summary>
        private int TaxFreeRemaining()
        {
            int requiredSelections = this.SportUserContext.TaxContext.MinimumSelections;
            double minOdds = this.SportUserContext.TaxContext.MinimumOdds;

            // Odds are compared as double because the tax context stores its minimum odds as
            // double.
            int numberOfWithOddySelections = GetSelections().Count(s => (double)s.Odds >= minOdds);

            return requiredSelections - numberOfWithOddySelections;
        }

        /// <summary>
        /// Returns an empty string when tax is inactive. When tax-free is enabled and the slip
        /// holds a multiple or system stake, the text depends on the remaining count; otherwise a
        /// fixed translated text is returned.
        /// </summary>
        public string GetTaxFreeTooltip()
        {
            string tooltip = string.Empty;

            if (this.SportUserContext.TaxContext.IsActive)
            {
                if (this.SportUserContext.TaxContext.IsTaxFreeEnabled() &&
                    IsMultipleOrSystem())
                {
                    int remaining = TaxFreeRemaining();

                    // Example: 3 remaining with minimum odds 1.3 fills "{selectionsCount}" with 3
                    // and "{odd}" with 1.3 in the plural text; exactly 1 remaining uses the
                    // singular text, which has only the odds placeholder.
                    if (remaining > 1)
                    {
                        tooltip = SportMobileTranslationKeys.AddMoreBetsTaxFreePlural.Translate();
                        tooltip = tooltip.Replace("{selectionsCount}", remaining.ToString());
                        tooltip = tooltip.Replace("{odd}", this.SportUserContext.TaxContext.MinimumOdds.ToString());
                    }

                    if (remaining == 1)
                    {
                        tooltip = SportMobileTranslationKeys.AddMoreBetsTaxFreeSingular.Translate();
                        tooltip = tooltip.Replace("{odd}", this.SportUserContext.TaxContext.MinimumOdds.ToString());
                    }

                    if (remaining <= 0)
                        tooltip = SportMobileTranslationKeys.TAX_INFO_NOT_FREE.Translate();
                }
                else
                {
                    tooltip = SportMobileTranslationKeys.TAX_INFO_BOOST_WITHOUT_FREE_BET.Translate();
                }
            }

            return tooltip;
        }

        public string GetTaxNote()
        {
            return this.SportUserContext.TaxContext.Tooltip;
        }

        /// <summary>
        /// Returns false when the user context or its tax context is null, rather than throwing.
        /// </summary>
        public bool GetIsTaxActive()
        {
            return this.SportUserContext != null &&
                   this.SportUserContext.TaxContext != null &&
                   this.SportUserContext.TaxContext.IsActive;
        }

        /// <summary>
        /// Returns the tax amount, which callers subtract from winnings; the odds passed are those
        /// of the current mode's valid selections.
        /// </summary>
        public decimal ComputeSliderTax(bool isSystemOrMultipleBet, decimal potentialWinnings)
        {
            return this.SportUserContext.TaxContext.ComputeTax(isSystemOrMultipleBet, potentialWinnings, GetSelectionsWithoutError().Select(s => s.Odds));
        }

        /// <summary>
        /// The multiple-or-system flag is derived here: true when multiple plus system winnings are
        /// above zero.
        /// </summary>
        public decimal ComputeNonSliderTax(decimal systemPotentialWinnings, decimal multiPotentialWinnings, decimal potentialWinnings)
        {
            return this.SportUserContext.TaxContext.ComputeTax((multiPotentialWinnings + systemPotentialWinnings) > decimal.Zero, potentialWinnings, GetSelectionsWithoutError().Select(s => s.Odds));
        }

        /// <summary>
        /// The system members below delegate straight to the system service and are virtual so a
        /// subclass can intercept them.
        /// </summary>
        public virtual bool GetIsSystemCollapsed()
        {
            return _isSystemCollapsed;
        }

        public virtual void SetIsSystemCollapsed(bool isSystemCollapsed)
        {
            _isSystemCollapsed = isSystemCollapsed;
        }

        public virtual void SetSystemStake(decimal stake)
        {
            _bettingSlipSystemService.SetSystemStake(stake);
        }

        public virtual decimal GetSystemsStake()
        {
            return _bettingSlipSystemService.GetSystemsStake();
        }

        /// <summary>
        /// Checks if condition diverts to false
        /// </summary>
        /// <returns></returns>
        public virtual bool SystemIsAvailable()
        {
            return _bettingSlipSystemService.SystemIsAvailable();
        }

        public virtual List<AppSystemCombinationVm> GetSystemsAvailable()
        {
            return _bettingSlipSystemService.GetSystemsAvailable();
        }

        public virtual void SetSelectedSystem(AppSystemCombinationVm selectedSystem)
        {
            _bettingSlipSystemService.SetSelectedSystem(selectedSystem);
        }

        public virtual AppSystemCombinationVm GetSelectedSystem()
        {
            return _bettingSlipSystemService.GetSelectedSystem();
        }

        public virtual decimal GetSystemPotentialWinnings(bool taxed)
        {
            return _bettingSlipSystemService.GetSystemPotentialWinnings(taxed);
        }

        public virtual decimal GetSystemsOdds()
        {
            return _bettingSlipSystemService.GetSystemsOdds();
        }

        /// <summary>
        /// Systems are recomputed before the slider, which reads their results.
        /// </summary>
        public void RecomputeSystems()
        {
            _bettingSlipSystemService.ComputeSystems();
            ComputeSystemSlider();
        }
        #endregion

        #region Slider

        /// <summary>
        /// Gives code in the same assembly direct access to the slider service.
        /// </summary>
        internal BettingSlipSliderService BettingSlipSliderService { get { return _bettingSlipSliderService; } }

        public virtual void SetSliderStake(decimal stake)
        {
            _bettingSlipSliderService.SetSliderStake(stake);
        }

        public virtual decimal GetSliderStake()
        {
            return _bettingSlipSliderService.GetSliderStake();
        }

        public decimal GetMinimumStakeAmount()
        {
            return BettingSlipConfigurationService.MinimumStakeAmount;
        }

        /// <summary>
        /// The flag is stored in the slider service; it switches stake totals, bet counts,
        /// winnings, checks and recaps in this class between the slider path and the separate
        /// singles, multiple and system path.
        /// </summary>
        public virtual bool IsSliderActive
        {
            get { return _bettingSlipSliderService.IsActive; }
            set { _bettingSlipSliderService.IsActive = value; }
        }

        public virtual AppFullSystemCombinationWithStakeVm SliderCurrentSystemCombination
        {
            get { return _bettingSlipSliderService.CurrentSystemCombination; }
        }

        public virtual bool IsSliderAvailable()
        {
            return _bettingSlipSliderService.IsSliderAvailable();
        }

        public virtual IReadOnlyCollection<AppFullSystemCombinationVm> GetAvailableSystemsForSlider()
        {
            return _bettingSlipSliderService.GetAvailableSystemsForSlider();
        }

        public virtual void SetCurrentSliderSystemCombination(int systemCombinationIndex)
        {
            _bettingSlipSliderService.SetCurrentSystemCombination(systemCombinationIndex);
        }

        /// <summary>
        /// Feeds the system service's available systems and choices to the slider, so it must run
        /// after ComputeSystems to see current data.
        /// </summary>
        private void ComputeSystemSlider()
        {
            _bettingSlipSliderService.ComputeSystemsForSlider(_bettingSlipSystemService.SystemsDispo, _bettingSlipSystemService.Choices);
        }
        #endregion

        #region MultiService

        public bool GetIsMultiCollapsed()
        {
            return _isMultiCollapsed;
        }

        public void SetIsMultiCollapsed(bool isMultiCollapsed)
        {
            _isMultiCollapsed = isMultiCollapsed;
        }

        public bool MultipleIsAvailable()
        {
            var isAvailable = _bettingSlipMultiService.MultipleIsAvailable();
            return isAvailable;
        }

        public bool GetMultipleCashoutStatus()
        {
            var cashOutStatus = _bettingSlipMultiService.GetCashOutStatus();
            return cashOutStatus;
        }

        /// <summary>
        /// Caches the multiple service's validity result. Nothing in this class calls it after a
        /// selection change; IsMultipleValid keeps reading the cached value until this runs again.
        /// </summary>
        public void ComputeMultipleValidity()
        {
            _multipleValidity = _bettingSlipMultiService.CheckMultipleValidityAndUpdateSelections();
        }

        public AppBettingSlipMultipleValidityVm GetMultipleValidity()
        {
            return _multipleValidity;
        }

        /// <summary>
        /// Chooses the boost stake: zero when the multiple is invalid; with the slider active, the
        /// slider stake only when the current combination code is "multi", otherwise zero; without
        /// the slider, the multiple stake. The snapshot is stored for GetMultipleBoostSnapshot and
        /// the recap.
        /// </summary>
        public void ComputeMultipleBoost()
        {
            decimal stake;
            if (!IsMultipleValid())
            {
                stake = default(decimal);
            }
            else
            {
                if (IsSliderActive)
                {
                    stake = SliderCurrentSystemCombination != null && SliderCurrentSystemCombination.Code == "multi" ? GetSliderStake() : default(decimal);
                }
                else
                {
                    stake = GetMultipleStake();
                }
            }
            _multipleBoostSnapshot = _bettingSlipMultiBoostService.GetMultipleBoostSnapshot(stake);
        }

        public ViewModels.BettingSlipMultiBoostViewModel GetMultipleBoostSnapshot()
        {
            return _multipleBoostSnapshot;
        }

        public bool IsMultipleValid()
        {
            return _multipleValidity != null && _multipleValidity.IsValid;
        }

        public virtual void SetMultipleStake(decimal stake)
        {
            _bettingSlipMultiService.MultipleStake = stake;
        }

        public decimal GetMultipleStake()
        {
            return _bettingSlipMultiService.MultipleStake;
        }

        public decimal GetMultipleOdds()
        {
            return _bettingSlipMultiService.GetMultipleOdds();
        }

        public virtual decimal GetMultiPotentialWinnings(bool taxed)
        {
            return _bettingSlipMultiService.GetMultiPotentialWinnings(taxed);
        }

        /// <summary>
        /// Example: valid singles with stake 10 at odds 2.5 and stake 5 at odds 3 give 25 + 15 =
        /// 40; when taxed, the tax computed with the multiple flag false is subtracted.
        /// </summary>
        public virtual decimal GetSinglePotentialWinnings(bool taxed)
        {
            decimal singlePotentialWinnings = GetSelectionsWithoutError().Sum(s => s.SimpleStake * s.Odds);

            if (taxed) singlePotentialWinnings -= ComputeSliderTax(false, singlePotentialWinnings);

            return singlePotentialWinnings;
        }


        /// <summary>
        /// The limited flag from the boost service is discarded; only the bonus amount is returned.
        /// </summary>
        public decimal GetMultiBoostAmount(decimal stake)
        {
            bool isLimited;
            return _bettingSlipMultiBoostService.GetMultipleBonusWinnings(stake, out isLimited);
        }

        #endregion

        /// <summary>
        /// Builds two 4×4 keypads. The stake keypad has preset amounts chosen by currency code,
        /// compared case-insensitively; unlisted codes get the same presets as the "gbp" branch.
        /// Each label grid lines up cell for cell with a value grid: labels show formatted amounts,
        /// values hold the plain number.
        /// </summary>
        public virtual ConfigCustomKeyBoards GetConfigCustomKeyBoards()
        {
            string codeDevise = SportUserContext.CurrencyCodeThreeLetters;
            var configCustomKeyBoards = new ConfigCustomKeyBoards();

            string customKeyBoardCancel = SportTranslationKeys.Clear.Translate();
            string customKeyBoardDel = SportTranslationKeys.Delete.Translate();
            string customKeyBoardDone = SportTranslationKeys.KeyboardCustomValidate.Translate();

            //KeyBoard Selected Stake 
            if (codeDevise.Equals("gbp", StringComparison.CurrentCultureIgnoreCase))
            {
                // Cells whose value is empty are command keys: "Del" in the third row, and the
                // clear and delete texts in the fourth row.
                configCustomKeyBoards.BtnTabLabel = new string[,]
                    {
                        {
                            new decimal(1).FormatAmountWithDevise(), new decimal(2).FormatAmountWithDevise(),
                            new decimal(5).FormatAmountWithDevise(), new decimal(10).FormatAmountWithDevise()
                        },
                        {
                            new decimal(15).FormatAmountWithDevise(), new decimal(20).FormatAmountWithDevise(),
                            new decimal(25).FormatAmountWithDevise(), new decimal(30).FormatAmountWithDevise()
                        },
                        {
                            new decimal(50).FormatAmountWithDevise(), new decimal(100).FormatAmountWithDevise(),
                            new decimal(200).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"1", "2", "5", "10"},
                        {"15", "20", "25", "30"},
                        {"50", "100", "200", ""},
                        {"", "", "", ""}
                    };
            }
            else if (codeDevise.Equals("pln", StringComparison.CurrentCultureIgnoreCase))
            {
                configCustomKeyBoards.BtnTabLabel = new string[,]
                    {
                        {
                            new decimal(2).FormatAmountWithDevise(), new decimal(5).FormatAmountWithDevise(),
                            new decimal(10).FormatAmountWithDevise(), new decimal(15).FormatAmountWithDevise()
                        },
                        {
                            new decimal(20).FormatAmountWithDevise(), new decimal(25).FormatAmountWithDevise(),
                            new decimal(30).FormatAmountWithDevise(), new decimal(40).FormatAmountWithDevise()
                        },
                        {
                            new decimal(50).FormatAmountWithDevise(), new decimal(100).FormatAmountWithDevise(),
                            new decimal(200).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"2", "5", "10", "15"},
                        {"20", "25", "30", "40"},
                        {"50", "100", "200", ""},
                        {"", "", "", ""}
                    };
            }
            else if (codeDevise.Equals("huf", StringComparison.CurrentCultureIgnoreCase))
            {
                // new decimal(2E5) and new decimal(3E5) turn double literals into 200000 and
                // 300000, matching the "200000" and "300000" values below.
                configCustomKeyBoards.BtnTabLabel = new[,]
                    {
                        {
                            new decimal(250).FormatAmountWithDevise(), new decimal(500).FormatAmountWithDevise(),
                            new decimal(1000).FormatAmountWithDevise(), new decimal(2000).FormatAmountWithDevise()
                        },
                        {
                            new decimal(3000).FormatAmountWithDevise(), new decimal(3500).FormatAmountWithDevise(),
                            new decimal(5000).FormatAmountWithDevise(), new decimal(10000).FormatAmountWithDevise()
                        },
                        {
                            new decimal(15000).FormatAmountWithDevise(), new decimal(2E5).FormatAmountWithDevise(),
                            new decimal(3E5).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"250", "500", "1000", "2000"},
                        {"3000", "3500", "5000", "10000"},
                        {"15000", "200000", "300000", ""},
                        {"", "", "", ""}
                    };
            }
            else if (codeDevise.Equals("czk", StringComparison.CurrentCultureIgnoreCase))
            {
                configCustomKeyBoards.BtnTabLabel = new[,]
                    {
                        {
                            new decimal(25).FormatAmountWithDevise(), new decimal(50).FormatAmountWithDevise(),
                            new decimal(150).FormatAmountWithDevise(), new decimal(300).FormatAmountWithDevise()
                        },
                        {
                            new decimal(400).FormatAmountWithDevise(), new decimal(500).FormatAmountWithDevise(),
                            new decimal(650).FormatAmountWithDevise(), new decimal(800).FormatAmountWithDevise()
                        },
                        {
                            new decimal(1500).FormatAmountWithDevise(), new decimal(2500).FormatAmountWithDevise(),
                            new decimal(5000).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"25", "50", "150", "300"},
                        {"400", "500", "650", "800"},
                        {"1500", "2500", "5000", ""},
                        {"", "", "", ""}
                    };
            }
            else if (codeDevise.Equals("ron", StringComparison.CurrentCultureIgnoreCase))
            {
                configCustomKeyBoards.BtnTabLabel = new string[,]
                    {
                        {
                            new decimal(5).FormatAmountWithDevise(), new decimal(10).FormatAmountWithDevise(),
                            new decimal(25).FormatAmountWithDevise(), new decimal(50).FormatAmountWithDevise()
                        },
                        {
                            new decimal(75).FormatAmountWithDevise(), new decimal(100).FormatAmountWithDevise(),
                            new decimal(125).FormatAmountWithDevise(), new decimal(150).FormatAmountWithDevise()
                        },
                        {
                            new decimal(200).FormatAmountWithDevise(), new decimal(500).FormatAmountWithDevise(),
                            new decimal(1000).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"5", "10", "25", "50"},
                        {"75", "100", "125", "150"},
                        {"200", "500", "1000", ""},
                        {"", "", "", ""}
                    };
            }
            else if (codeDevise.Equals("dkk", StringComparison.CurrentCultureIgnoreCase))
            {
                configCustomKeyBoards.BtnTabLabel = new string[,]
                    {
                        {
                            new decimal(10).FormatAmountWithDevise(), new decimal(20).FormatAmountWithDevise(),
                            new decimal(50).FormatAmountWithDevise(), new decimal(100).FormatAmountWithDevise()
                        },
                        {
                            new decimal(150).FormatAmountWithDevise(), new decimal(200).FormatAmountWithDevise(),
                            new decimal(250).FormatAmountWithDevise(), new decimal(300).FormatAmountWithDevise()
                        },
                        {
                            new decimal(500).FormatAmountWithDevise(), new decimal(1000).FormatAmountWithDevise(),
                            new decimal(2000).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"10", "20", "50", "100"},
                        {"150", "200", "250", "300"},
                        {"500", "1000", "2000", ""},
                        {"", "", "", ""}
                    };
            }
            else
            {
                configCustomKeyBoards.BtnTabLabel = new[,]
                    {
                        {
                            new decimal(1).FormatAmountWithDevise(), new decimal(2).FormatAmountWithDevise(),
                            new decimal(5).FormatAmountWithDevise(), new decimal(10).FormatAmountWithDevise()
                        },
                        {
                            new decimal(15).FormatAmountWithDevise(), new decimal(20).FormatAmountWithDevise(),
                            new decimal(25).FormatAmountWithDevise(), new decimal(30).FormatAmountWithDevise()
                        },
                        {
                            new decimal(50).FormatAmountWithDevise(), new decimal(100).FormatAmountWithDevise(),
                            new decimal(200).FormatAmountWithDevise(), "Del"
                        },
                        {customKeyBoardCancel, customKeyBoardDel, "", ""}
                    };

                configCustomKeyBoards.BtnTabValue = new[,]
                    {
                        {"1", "2", "5", "10"},
                        {"15", "20", "25", "30"},
                        {"50", "100", "200", ""},
                        {"", "", "", ""}
                    };
            }

            //KeyBoard Amount
            configCustomKeyBoards.BtnTabAmountLabel = new[,]
                {
                    {"1", "2", "3", "4"},
                    {"5", "6", "7", "8"},
                    {"9", "0", ".", "Del"},
                    {customKeyBoardDone, customKeyBoardDel, "", ""}
                };

            configCustomKeyBoards.BtnTabAmountValue = new[,]
                {
                    {"1", "2", "3", "4"},
                    {"5", "6", "7", "8"},
                    {"9", "0", ".", ""},
                    {"", "", "", ""}
                };

            return configCustomKeyBoards;
        }

        /// <summary>
        /// Clears any earlier recap, then places the bet through the placement service. A null
        /// result is replaced by the default API result, so HandleBetPlacementResult always
        /// receives an object. If anything throws, the error handler takes it and the method
        /// returns whatever result was assigned, which is null if the service call itself failed.
        /// </summary>
        public async Task<AppBetPlacementResultVm> PlaceBetAsync(CancellationToken cancellationToken)
        {
            _betPlacementRecap = default(TAppRecapBetPlacementVm);
            AppBetPlacementResultVm betPlacementResultVm = null;

            try
            {
                var data = await _bettingSlipApiClientService.PlaceBetAsync(cancellationToken);
                betPlacementResultVm = data;
                if (betPlacementResultVm == null)
                {
                    betPlacementResultVm = new AppBetPlacementResultVm(BetResultApi.GetBetResultApiDefault());
                }

                HandleBetPlacementResult(betPlacementResultVm);

                // Both branches of HandleBetPlacementResult assign a recap, so unless
                // CreateBetPlacementRecap returns null these messages are also published after a
                // failed placement, with that recap's stake count.
                if (_betPlacementRecap != null)
                {
                    _messenger.Publish(new RequestBalanceUpdateMessage(this));

                    _messenger.Publish(new BettingSlipPlacedBetMessage(this, BetPlacementRecap.StakesRecapStakeVms.Count));
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

            return betPlacementResultVm;

        }

        /// <summary>
        /// A success or a second chance builds the stake recap; anything else builds an error
        /// recap. RefreshAfterFailedBetPlacement is raised after every outcome, successful ones
        /// included.
        /// </summary>
        private void HandleBetPlacementResult(AppBetPlacementResultVm betPlacementResultVm)
        {
            if (betPlacementResultVm.IsSuccess || betPlacementResultVm.IsSecondChance)
            {
                BuildRecapStakes(betPlacementResultVm);
                // Stakes are cleared only after the recap has read them; swapping these calls
                // would produce a recap with zero stakes.
                ClearAllStakes();
            }
            else
            {
                HandleErrorInBetPlacement(betPlacementResultVm);
            }

            if (RefreshAfterFailedBetPlacement != null) RefreshAfterFailedBetPlacement();
        }

        /// <summary>
        /// Builds the recap from selections the result reports as placed, leaving out those
        /// returned as second chances. In live mode stakes are recapped even when the result has an
        /// error; in prelive mode only when it has none. Each recap entry's winnings are then
        /// reduced by tax, and second-chance entries are appended last.
        /// </summary>
        private void BuildRecapStakes(AppBetPlacementResultVm betPlacementResultVm)
        {
            _betPlacementRecap = CreateBetPlacementRecap(BetErrorCodeApi.Ok);

            InitAppBetPlacementResultVm(betPlacementResultVm);
            
            //Selection indépendant des singles, multi et systems
            var validSelections = (betPlacementResultVm.IsSecondChance
                ? betPlacementResultVm.SelectionBettingPlaced.Where(s => betPlacementResultVm.SecondChance.AppSelectionBettingSlipVmSecondChances.All(se => se.Id != s.Id))
                : betPlacementResultVm.SelectionBettingPlaced).ToList();

            bool singlesMultisAndSystemsPlaced = !CurrentModeIsPreLive() || !betPlacementResultVm.HasError;

            if (singlesMultisAndSystemsPlaced)
            {
                if (IsSliderActive)
                {
                    decimal stake = GetSliderStake();
                    AppFullSystemCombinationVm comb = SliderCurrentSystemCombination.SystemCombination;

                    // A simple slider combination gives one recap entry per placed selection, each
                    // with the full slider stake.
                    if (comb.Code == "simple")
                    {
                        foreach (var selection in validSelections)
                        {
                            AppRecapStakeVm recap = new AppRecapStakeVm()
                                {
                                    PotentialWinnings = stake * selection.Odds,
                                    StakeAmount = stake,
                                    StakeType = AppRecapStakeVmType.Simple
                                };

                            recap.SelectionBettingSlipVms.Add(selection);
                            BetPlacementRecap.StakesRecapStakeVms.Add(recap);
                        }
                    }
                    else
                    {
                        List<List<int>> combinaisons = comb.CombinaisonsSelectionIdList;

                        if (comb.Code == "multi")
                        {
                            // Example: a combination of three selections at odds 1.5, 2.0 and 1.2
                            // gives 1.0 × 1.5 × 2.0 × 1.2 = 3.6, and a stake of 10 gives winnings
                            // of 36. First requires every Id to be among the current mode's
                            // selections, otherwise it throws.
                            var odds = combinaisons.First().Aggregate(1.0m, (current, sel) => current*GetSelections().First(s => s.Id == sel).Odds);
                            ComputeMultiStakeRecap(betPlacementResultVm, stake, odds, odds*stake, validSelections);

                        }
                        else
                        {
                            BuildSystemsRecap(stake, combinaisons, this.SliderCurrentSystemCombination.FullName);
                        }
                    }

                    foreach (var recapStake in BetPlacementRecap.StakesRecapStakeVms)
                    {
                        // Tax is computed separately for each recap entry, flagged as multiple or
                        // system unless the combination is simple.
                        recapStake.PotentialWinnings -= ComputeSliderTax(comb.Code != "simple", recapStake.PotentialWinnings);
                    }
                }
                else
                {
                    // Only placed selections with a positive single stake get an entry.
                    foreach (IAppSelectionBettingSlipVm selection in validSelections.Where(s => s.SimpleStake > 0))
                    {
                        AppRecapStakeVm recap = new AppRecapStakeVm()
                            {
                                PotentialWinnings = selection.SimpleStake*selection.Odds,
                                StakeAmount = selection.SimpleStake,
                                StakeType = AppRecapStakeVmType.Simple
                            };

                        recap.SelectionBettingSlipVms.Add(selection);
                        BetPlacementRecap.StakesRecapStakeVms.Add(recap);
                    }

                    var multipleStake = GetMultipleStake();
                    var multipleOdds = GetMultipleOdds();
                    var multiPotentialWinnings = GetMultiPotentialWinnings(false);

                    ComputeMultiStakeRecap(betPlacementResultVm, multipleStake, multipleOdds, multiPotentialWinnings, validSelections);

                    var selectedSystem = GetSelectedSystem();
                    var systemsStake = GetSystemsStake();
                    if (systemsStake > decimal.Zero && selectedSystem != null)
                    {
                        BuildSystemsRecap(systemsStake, selectedSystem.CombinaisonsSelectionIdList, selectedSystem.Caption);
                    }

                    foreach (var recapStake in BetPlacementRecap.StakesRecapStakeVms)
                    {
                        // The tax flag here is true when the system stake or the multiple winnings
                        // are positive, and tax is taken from each entry's own winnings.
                        recapStake.PotentialWinnings -= ComputeNonSliderTax(systemsStake, multiPotentialWinnings, recapStake.PotentialWinnings);
                    }

                }
            }

            if (betPlacementResultVm.IsSecondChance)
            {
                foreach (var s in betPlacementResultVm.SecondChance.AppSelectionBettingSlipVmSecondChances)
                {
                    BetPlacementRecap.SecondChanceVms.Add(s);
                }
            }
        }

        /// <summary>
        /// Adds one multiple entry when the stake is positive, except for a second chance in live
        /// mode. The boost snapshot is recomputed first; ComputeMultipleBoost picks its own stake,
        /// not this parameter. The entry's winnings include the boost amount, and every placed
        /// selection is attached.
        /// </summary>
        private void ComputeMultiStakeRecap(AppBetPlacementResultVm betPlacementResultVm, decimal multipleStake, decimal multipleOdds, decimal multiPotentialWinnings, List<IAppSelectionBettingSlipVm> validSelections)
        {
            //Multi
            bool isSecondChanceInLive = !CurrentModeIsPreLive() && betPlacementResultVm.IsSecondChance;
            if (multipleStake > decimal.Zero && !isSecondChanceInLive)
            {
                this.ComputeMultipleBoost();
                var recap = new AppRecapStakeVm
                {
                    StakeOdds = multipleOdds,
                    PotentialWinnings = multiPotentialWinnings + _multipleBoostSnapshot.Amount,
                    BonusAmount = _multipleBoostSnapshot.Amount,
                    IsBonusAmountLimited = _multipleBoostSnapshot.IsLimited,
                    BonusPercentage = _multipleBoostSnapshot.Percentage,
                    StakeAmount = multipleStake,
                    StakeType = AppRecapStakeVmType.Multi
                };

                foreach (var s in validSelections)
                {
                    recap.SelectionBettingSlipVms.Add(s);
                }

                BetPlacementRecap.StakesRecapStakeVms.Add(recap);
            }
        }

        /// <summary>
        /// Base version creates the recap with new() and sets only its error code; a subclass can
        /// override it to fill more.
        /// </summary>
        protected virtual TAppRecapBetPlacementVm CreateBetPlacementRecap(BetErrorCodeApi errorCodeApi)
        {
            TAppRecapBetPlacementVm appRecapBetPlacementVm = new TAppRecapBetPlacementVm
                {
                    ErrorCodeApi = errorCodeApi
                };
            return appRecapBetPlacementVm;
        }

        /// <summary>
        /// Empty hook, called in both paths right after the recap is created so an override can
        /// copy data from the result into it.
        /// </summary>
        protected virtual void InitAppBetPlacementResultVm(AppBetPlacementResultVm betPlacementResultVm)
        {
        }

        /// <summary>
        /// Adds one entry per combination, each carrying the full stake. Example: stake 2 and
        /// combinations of selections with odds 2 and 3, 2 and 4, 3 and 4 give odds 6, 8 and 12 and
        /// winnings 12, 16 and 24. Each Id must be among the current mode's selections or First
        /// throws.
        /// </summary>
        private void BuildSystemsRecap(decimal stake, List<List<int>> combis, string name)
        {
            foreach (var combi in combis)
            {
                var odds = combi.Aggregate(1.0m, (current, sel) => current*GetSelections().First(s => s.Id == sel).Odds);

                AppRecapStakeVm recap = new AppRecapStakeVm()
                    {
                        StakeOdds = odds,
                        PotentialWinnings = odds*stake,
                        StakeAmount = stake,
                        StakeType = AppRecapStakeVmType.System,
                        SystemName = name
                    };

                foreach (var selId in combi)
                {
                    recap.SelectionBettingSlipVms.Add(GetSelections().First(s => s.Id == selId));
                }

                BetPlacementRecap.StakesRecapStakeVms.Add(recap);
            }
        }

        /// <summary>
        /// The error recap carries the API error code, the allowed maximum stake and, when present,
        /// a copy of the wagering-limit details; stakes are not cleared on this path.
        /// </summary>
        private void HandleErrorInBetPlacement(AppBetPlacementResultVm betPlacementResultVm)
        {
            _betPlacementRecap = CreateBetPlacementRecap(betPlacementResultVm.ErrorCodeApi);

            InitAppBetPlacementResultVm(betPlacementResultVm);

            BetPlacementRecap.AllowedMaxStake = betPlacementResultVm.AllowedMaxStake;

            if (betPlacementResultVm.AppWageringLimitErrorInfoVm != null)
            {
                BetPlacementRecap.AppWageringLimitErrorInfoVm = new AppWageringLimitErrorInfoVm()
                    {
                        Frequency = betPlacementResultVm.AppWageringLimitErrorInfoVm.Frequency,
                        MaxAllowedAmount = betPlacementResultVm.AppWageringLimitErrorInfoVm.MaxAllowedAmount,
                        TotalAmount = betPlacementResultVm.AppWageringLimitErrorInfoVm.TotalAmount
                    };
            }
        }

        public bool IsUserContextAuthenticated()
        {
            return SportUserContext.Authenticated;
        }

        #region BettingSlipMode

        /// <summary>
        /// Returns true only when the mode actually changed.
        /// </summary>
        public bool GoToPreLive()
        {
            return ChangeMode(BettingSlipMode.Prelive);
        }

        public bool GoToLive()
        {
            return ChangeMode(BettingSlipMode.Live);
        }

        public bool CurrentModeIsPreLive()
        {
            return _bettingSlipMode == BettingSlipMode.Prelive;
        }

        /// <summary>
        /// Counts over the whole list, regardless of the current mode.
        /// </summary>
        public int GetNumberOfLiveSelections()
        {
            return GetAllSelections().Count(s => s.IsLive);
        }

        public int GetNumberOfPreLiveSelections()
        {
            return GetAllSelections().Count(s => ! s.IsLive);
        }

        /// <summary>
        /// Setting the current mode again is a no-op that returns false; a real change recomputes
        /// stakes and systems, then publishes a list update flagged as a mode change.
        /// </summary>
        private bool ChangeMode(BettingSlipMode bettingSlipMode)
        {
            if (_bettingSlipMode == bettingSlipMode)
                return false;

            _bettingSlipMode = bettingSlipMode;
            ManageSomeSelectionHasChanged();
            BroadCastThatTheSelectionListIsUpdated(true);

            return true;
        }

        #endregion

        #region IBettingSlipServiceBase

        /// <summary>
        /// Raised by HandleBetPlacementResult after every placement outcome, successful or not.
        /// </summary>
        public event RefreshAfterFailedBetPlacementHandler RefreshAfterFailedBetPlacement;

        /// <summary>
        /// Same object as BetPlacementRecap, typed as the subclass recap.
        /// </summary>
        public TAppRecapBetPlacementVm ConcreteBetPlacementRecap
        {
            get { return _betPlacementRecap; }
        }
        #endregion
    }
}
