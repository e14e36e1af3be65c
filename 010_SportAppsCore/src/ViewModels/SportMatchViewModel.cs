/*
 * Shows one pre-live match. Loading fetches the event by EventId through the API proxy and maps it
 * with the event builder into an AppEventVm, whose flattened line list (FlatEvent) is what the
 * view binds to. The builder also receives the filter, see-more and reasons-to-bet callbacks, so
 * market interactions come back into this class. Each of those interactions regenerates the flat
 * list, updates header lines and raises change notifications for AppEventVm and FlatEvent. When
 * the fetched event has a live counterpart, no AppEventVm is built and HandleLoadingFailedAsync
 * uses the stored live id to redirect to the live detail page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.MvvmCross.Binding.View;
using MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Helpers;
using Global.Core.ViewModels;
using Newtonsoft.Json.Linq;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Business.Enumerations;
using Sport.WebApi.Model;


namespace Sport.Apps.Core.ViewModels
{
    public class SportMatchViewModel : SportBaseWithFlatStickyGroupsViewModel, IToggleFavoriteViewModel, IAutomationTestTagging
    {
        #region Attributes

        private readonly Sport.Apps.Core.WebApi.ISportApiClientProxy _sportApiClientProxy;
        private readonly IEventBuilder _eventBuilder;
        private readonly ISelectionBettingSlipBuilder _selectionBettingSlipBuilder;
        /// <summary>
        /// The display model mapped from the API event; it stays null until a non-live event loads,
        /// and every market callback dereferences it.
        /// </summary>
        private AppEventVm _appEventVm;
        /// <summary>
        /// Raw API event, kept across refreshes; it supplies the competition id for header lines
        /// and navigation ids and the data for betting-slip mapping.
        /// </summary>
        private EventVm _apiEventVm;
        /// <summary>
        /// Non-null only while subscribed to user-context changes, which lets KillMe and
        /// UnsubscribeToMessages tell whether there is anything to release.
        /// </summary>
        private MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;
        /// <summary>
        /// Holds filter codes requested while another filter is being applied;
        /// EndFiltersInProgressAndDequeueNext drains them one at a time in arrival order.
        /// </summary>
        private readonly Queue<string> _marketTypeCategoryCodeToFilterQueue = new Queue<string>();
        /// <summary>
        /// Last filter code applied; RefreshMatchAsync applies it again after rebuilding the
        /// markets.
        /// </summary>
        private string _marketTypeCategoryCode;
        /// <summary>
        /// Re-entrancy guard for ApplyFilterOnMarkets; while it is set, new requests go to the
        /// queue.
        /// </summary>
        private bool _isApplyFilterOnMarketsInProgress;
        #endregion

        #region Constructor

        public SportMatchViewModel(ISportUserContext sportUserContext, Sport.Apps.Core.WebApi.ISportApiClientProxy sportApiClientProxy, IEventBuilder eventBuilder, ISelectionBettingSlipBuilder selectionBettingSlipBuilder)
            : base(sportUserContext)
        {
            _sportApiClientProxy = sportApiClientProxy;
            _eventBuilder = eventBuilder;
            _selectionBettingSlipBuilder = selectionBettingSlipBuilder;
        }
        #endregion

        #region Publics

        /// <summary>
        /// Set from Init, from a non-zero NavigationId in Loading, or from the saved bundle.
        /// </summary>
        public int EventId { get; set; }

        /// <summary>
        /// Filled by Loading only when the fetched event has a live counterpart;
        /// HandleLoadingFailedAsync redirects only when it has a value.
        /// </summary>
        public int? LiveEventIdToRedirect { get; set; }

        public override void KillMe()
        {
            if (Messenger != null && _sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
            }
            base.KillMe();
        }
        /// <summary>
        /// Favorites, login and logout change the authenticated flag and favorite state shown in
        /// the header lines, so only these action types rebuild them; any other action type is
        /// ignored.
        /// </summary>
        private void Handle(SportUserContextChanged evt)
        {
            switch (evt.ActionType)
            {
                case SportUserContextChangedActionType.FavoritesChanged:
                case SportUserContextChangedActionType.LoggedIn:
                case SportUserContextChangedActionType.LoggedOut:
                    UpdateFlatHeaderLine();
                    break;
            }
        }

        /// <summary>
        /// Returns the new favorite state reported by the user context; any exception goes to
        /// ErrorHandler and yields false, so false can mean either not a favorite or a failure.
        /// </summary>
        public async Task<bool> ToggleFavoriteAsync(int competitionId, string competitionLabel)
        {
            try
            {
                var isFavoriteNow = await ExecuteAsync(ct => SportUserContext.ToggleFavoriteCompetitionAsync(competitionId, competitionLabel, ct));
                return isFavoriteNow;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                return false;
            }
        }

        /// <summary>
        /// With no event loaded, each read returns a new empty collection, so bindings receive an
        /// empty list rather than null.
        /// </summary>
        public ObservableCollection<AppFlatLine> FlatEvent
        {
            get { return AppEventVm == null ? new ObservableCollection<AppFlatLine>() : AppEventVm.FlatEvent; }
        }

        public AppEventVm AppEventVm
        {
            get { return _appEventVm; }
            set
            {
                _appEventVm = value;
                RaiseEvent();
            }
        }
        #endregion

        #region BaseOverride Without Refresh

        /// <summary>
        /// A NavigationId of zero or less leaves the current EventId unchanged, for example a value
        /// restored from the bundle.
        /// </summary>
        public void Init(SportNavigationArgs parameters)
        {
            if (parameters.NavigationId > 0)
                EventId = parameters.NavigationId;
        }

        protected override int Id
        {
            get { return EventId; }
        }

        /// <summary>
        /// Reads _apiEventVm.Competition.Id, which works because Loading sets AppEventVm only right
        /// after _apiEventVm is filled.
        /// </summary>
        private void UpdateFlatHeaderLine()
        {
            if (AppEventVm == null)
                return;

            AppEventVm.UpdateFlatMatchHeaderLine(SportUserContext.Authenticated, SportUserContext.IsFavoriteCompetition(_apiEventVm.Competition.Id));
            AppEventVm.UpdateFlatMarketHeaderLines();
        }

        /// <summary>
        /// Returns at once while another load or refresh holds IsLoadingData. The started and done
        /// events are paired through finally, so listeners get the done event even when the fetch
        /// throws.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);
            try
            {
                IsLoadingData = true;
                if (NavigationId != 0)
                    EventId = NavigationId;

                // Without a refresh flag, the event is fetched only once and later calls reuse it;
                // a re-fetch that fails keeps the event fetched before.
                if (_apiEventVm == null || isRefresh || forceRefresh)
                {
                    // A background refresh passes isRefresh, which turns off the loading bar;
                    // forceRefresh is passed on to the proxy.
                    _apiEventVm = await ExecuteAsync(ct => _sportApiClientProxy.GetEventAsync(EventId, ct, forceRefresh), showsLoadingBar: !isRefresh) ?? _apiEventVm;
                    if (_apiEventVm != null)
                    {
                        // A live event leaves AppEventVm untouched, so on a first load it stays
                        // null and IsLoadingSuccess reports false.
                        if (_apiEventVm.LiveEventId.HasValue && _apiEventVm.HasLive)
                        {
                            LiveEventIdToRedirect = _apiEventVm.LiveEventId;
                        }
                        else
                        {
                            AppEventVm = _eventBuilder.MapEventVm(_apiEventVm, ApplySeeMoreOnMarket, ApplySeeReasonsToBet, ApplyFilterOnMarkets);
                            UpdateFlatHeaderLine();
                        }
                    }
                }
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
        }

        protected override bool IsLoadingSuccess()
        {
            return AppEventVm != null;
        }

        /// <summary>
        /// Needs _apiEventVm to be loaded. The competition's pre-live events are sorted by date:
        /// those before the current event go to the left list and those after it go to the right
        /// list, while the current event itself is skipped. For dates A, B, current, C this gives
        /// Left [A, B] and Right [C]. If the current event is not in the list, every event goes
        /// left. LoadNavigationIdsDone is set even when the fetch throws.
        /// </summary>
        protected override async Task LoadNavigationIds()
        {
            int eventId = _apiEventVm.Id;
            int competitionId = _apiEventVm.Competition.Id;
            try
            {
                var apicompetitionVm = await ExecuteAsync(ct => _sportApiClientProxy.GetCompetitionAsync(competitionId, ct, false));

                if (apicompetitionVm != null && apicompetitionVm.PreLiveEvents != null)
                {
                    bool fillingLeftSide = true;
                    foreach (var preLiveEvent in apicompetitionVm.PreLiveEvents.OrderBy(e => e.Date))
                    {
                        if (preLiveEvent.Id == eventId)
                        {
                            fillingLeftSide = false;
                            continue;
                        }
                        if (fillingLeftSide)
                        {
                            LeftNavigationIds.Add(preLiveEvent.Id);
                        }
                        else
                        {
                            RightNavigationIds.Add(preLiveEvent.Id);
                        }
                    }
                }
            }
            finally
            {
                LoadNavigationIdsDone = true;
            }
        }



        /// <summary>
        /// The order is: mark the category as selected, filter the displayed markets, regenerate
        /// the flat list, update the header lines, then notify. A call that arrives while a filter
        /// is being applied is queued instead of interleaving with it.
        /// </summary>
        public void ApplyFilterOnMarkets(string marketTypeCategoryCode)
        {
            if (_isApplyFilterOnMarketsInProgress)
            {
                _marketTypeCategoryCodeToFilterQueue.Enqueue(marketTypeCategoryCode);
            }
            else
            {
                _isApplyFilterOnMarketsInProgress = true;
                _marketTypeCategoryCode = marketTypeCategoryCode;
                AppEventVm.SetMarketTypeCategorySelected(marketTypeCategoryCode);
                AppEventVm.Markets.ApplyFilterOnDisplayedMarkets(marketTypeCategoryCode);

                AppEventVm.GenerateFlatEvent();
                UpdateFlatHeaderLine();
                RaiseEvent();
                EndFiltersInProgressAndDequeueNext();
            }
        }

        /// <summary>
        /// The guard is cleared before dequeuing, so the recursive call applies the next code
        /// instead of queueing it again. With A running and B and C queued, finishing A applies B,
        /// and finishing B applies C.
        /// </summary>
        private void EndFiltersInProgressAndDequeueNext()
        {
            _isApplyFilterOnMarketsInProgress = false;
            if (_marketTypeCategoryCodeToFilterQueue.Any())
            {
                var mtc = _marketTypeCategoryCodeToFilterQueue.Dequeue();
                ApplyFilterOnMarkets(mtc);
            }
        }

        /// <summary>
        /// Toggles the expanded state of one market's extra selections, then rebuilds the flat list
        /// and its header lines.
        /// </summary>
        public void ApplySeeMoreOnMarket(int marketId)
        {
            AppEventVm.Markets.ApplySeeMoreExpandCollapseOnDisplayedMarket(marketId);
            AppEventVm.GenerateFlatEvent();
            UpdateFlatHeaderLine();
            RaiseEvent();
        }

        public void ApplySeeReasonsToBet(int marketId)
        {
            // Returns the new visibility of that market's reasons-to-bet block.
            bool isReasonToBetVissible = AppEventVm.Markets.ApplyExpandCollapseOnDisplayedReasonsToBet(marketId);

            //Update flatHeaderMarket separated from data flatevent
            var marketToUpdate = FlatEvent.FirstOrDefault(fe => fe is AppFlatMarketHeaderVm && ((AppFlatMarketHeaderVm)fe).MarketId == marketId) as AppFlatMarketHeaderVm;
            // Sets the flag on the header line of the current list before it is regenerated; if no
            // header has that market id, this step is skipped.
            if (marketToUpdate != null) marketToUpdate.IsReasonToBetVisible = isReasonToBetVissible;

            AppEventVm.GenerateFlatEvent();
            UpdateFlatHeaderLine();
            RaiseEvent();
        }

        /// <summary>
        /// FlatEvent is derived from AppEventVm, so both are notified together.
        /// </summary>
        public void RaiseEvent()
        {
            RaisePropertyChanged(() => AppEventVm);
            RaisePropertyChanged(() => FlatEvent);
        }

        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            // Maps the betting-slip entry from the raw API event, not from the display model.
            return _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _apiEventVm);
        }

        /// <summary>
        /// Changes to the user context are not handled while the page is hidden, so the header
        /// lines are updated each time it becomes visible again.
        /// </summary>
        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);
            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("PreliveMatchPage");
                SubscribeToMessages();
                UpdateFlatHeaderLine();
            }
            else
            {
                UnsubscribeToMessages();
            }
        }
        private void SubscribeToMessages()
        {
            // The null check stops a second subscription when the page is reported visible more
            // than once.
            if (_sportUserContextChangedSubscriptionToken == null) _sportUserContextChangedSubscriptionToken = Messenger.SubscribeOnMainThread<SportUserContextChanged>(Handle);
        }

        private void UnsubscribeToMessages()
        {
            if (_sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                // Cleared so that the next time the page becomes visible it subscribes again.
                _sportUserContextChangedSubscriptionToken = null;
            }
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
            // Only EventId is saved; ReloadFromBundle parses it back, and int.Parse throws if the
            // text is not numeric.
            bundle.Data["EventId"] = EventId.ToString();
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            EventId = int.Parse(state.Data["EventId"]);
        }

        public override async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            // When the network check returns false, nothing is refreshed.
            if (this.IsNetworkConnectedIfNotthenDisplay())
            {
                await RefreshMatchAsync(forceRefresh, showsLoadingBar);
            }
        }

        private async Task RefreshMatchAsync(bool forceRefresh, bool showsLoadingBar)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);
            try
            {
                IsLoadingData = true;
                await base.Refresh(forceRefresh, showsLoadingBar);
                // Refresh rebuilds the markets, so the last filter is applied again, falling back
                // to "All" when none has been chosen yet; without an event there are no markets.
                if (AppEventVm != null)
                    ApplyFilterOnMarkets(!string.IsNullOrEmpty(_marketTypeCategoryCode) ? _marketTypeCategoryCode : "All");
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
        }

        public override int RefreshDelayInMilliSeconds
        {
            // The setting is in seconds and is converted to milliseconds, so 30 becomes 30000. A
            // missing user context or a value of zero or less gives 360000 ms.
            get { return SportUserContext == null || SportUserContext.AutoRefreshTimeInSecondsPreLiveMatch <= 0 ? 360000 : SportUserContext.AutoRefreshTimeInSecondsPreLiveMatch * 1000; }
        }

        protected override async Task HandleLoadingFailedAsync()
        {
            //We received an Event That Work only on a Live Pattern
            if (!LiveEventIdToRedirect.HasValue) return;

            // The current page is popped first, and then the live detail page is shown with the
            // live event id and the live view model type.
            Messenger.Publish(new BackRequested(this));
            ShowViewModel<SportDetailViewModel>(new SportNavigationArgs { NavigationId = LiveEventIdToRedirect.Value, ViewModelType = typeof(SportLiveViewModel).FullName });
            // Awaits an already completed task, so the method has an await and still completes
            // synchronously.
            await Task.FromResult(0);
        }

        protected override async Task OnLanguageChangedAsync()
        {
            try
            {
                // Forces a re-fetch so the event text comes back in the new language; errors are
                // handled here so the base language handling still runs.
                await Loading(true);
            }
            catch (Exception ex)
            {
                this.ErrorHandler.Handle(ex);
            }

            await base.OnLanguageChangedAsync();
        }
        /// <summary>
        /// For EventId 123 the tag is "PrelivePage.123"; the setter ignores whatever it is given.
        /// </summary>
        public string AutomationTestTag { get { return "PrelivePage." + EventId; } set { } }
        #endregion
    }
}
