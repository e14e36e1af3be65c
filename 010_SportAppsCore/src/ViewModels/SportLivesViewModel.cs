/*
 * Drives a live-events screen: live events and prelive events load in parallel, both put their
 * sticky groups into one temporary list, and the sport filter is rebuilt from the sport ids found
 * in the results. Every reload goes through LoadDataAsync, and the IsLoadingData flag drops any
 * request made while another load runs. All filter state lives in one EventsFilterProperties
 * instance; the prelive request uses it directly and the live request uses a converted copy.
 * Messenger subscriptions are taken when the screen becomes visible and released when it is
 * hidden. The message handlers also ignore anything that arrives while the screen is not visible.
 */
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;

using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Live;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.Filters;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Sport.Apps.Core.ViewModels
{
    public class BtnConfig
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public BtnAction Action { get; set; }
    }

    public class SportLivesViewModel : SportBaseWithFlatStickyGroupsViewModel, IMultiBoostFilter, ICashOutFilter, ILiveStreamingFilter
    {
        public const string ParentName = "Lives";
        /// <summary>
        /// Full sport filter list as last loaded; UpdateSportFilter picks from it the first entry
        /// plus every sport whose id appears in _sportlistIds.
        /// </summary>
        private ObservableCollection<AppSportVm> _collectionAppSportVm = new ObservableCollection<AppSportVm>();
        private readonly ILiveEventBuilder _liveEventBuilder;
        /// <summary>
        /// Sport ids seen in loaded live and prelive results, kept without duplicates by
        /// AddingIdToList.
        /// </summary>
        private readonly List<int> _sportlistIds;
        private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly ISelectionBettingSlipBuilder _selectionBettingSlipBuilder;
        private readonly IAsyncHelper _asyncHelper;
        /// <summary>
        /// Raw API results are kept so GetSelectionBettingSlipVm can later map a selection id back
        /// to its event.
        /// </summary>
        private IEnumerable<LiveResumeVm> _liveEventsFromApi;
        private IEnumerable<EventVm> _eventsFromApi;
        /// <summary>
        /// Shared filter state, changed by sport clicks, filter toggles and LoadMoreCommand, and
        /// read by both fetches on the next load.
        /// </summary>
        private EventsFilterProperties _eventsFiltersProperties;

        /// <summary>
        /// Converted on every read, so the live request always sees the current contents of
        /// _eventsFiltersProperties.
        /// </summary>
        private LivesFilterProperties LivesFilters
        {
            get { return _eventsFiltersProperties.ToLivesFilterProperties(); }
        }

        public SportSportFilterViewModel SportFilterViewModel { get; set; }

        public AppEventMarketsVm AppEventMarketsVm { get; set; }

        public AppLivesVm AppLivesVm { get; set; }

        public bool IsFirstLoadingDone { get; set; }

        public bool ReloadDataNextAtNextDisplay { get; set; }

        /// <summary>
        /// Each token is null while unsubscribed; SetIsVisible relies on that to subscribe at most
        /// once and to resubscribe after being hidden.
        /// </summary>
        MvxSubscriptionToken _tokenSportFilterClickMessage;
        MvxSubscriptionToken _betNowToken;
        MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;

        public event EventHandler LoadDataCompleted;
        public event EventHandler SportFilterUpdated;

        /// <summary>
        /// Builds the sport filter view model and the initial filters (live only, today's date)
        /// before any load can run.
        /// </summary>
        public SportLivesViewModel(ISportApiClientProxy sportApiClientProxy, ISportUserContext sportUserContext, ILiveEventBuilder liveEventBuilder, ISelectionBettingSlipBuilder selectionBettingSlipBuilder, IAsyncHelper asyncHelper)
            : base(sportUserContext)
        {
            _sportApiClientProxy = sportApiClientProxy;
            _liveEventBuilder = liveEventBuilder;
            _sportlistIds = new List<int>();
            _selectionBettingSlipBuilder = selectionBettingSlipBuilder;
            _asyncHelper = asyncHelper;

            InitViewModel();
            InitFilters();
        }

        /// <summary>
        /// Returns at once if a load is already running. On the first load it starts the sport
        /// filter view model and awaits its StartTask before fetching. The finally block resets the
        /// flag and raises the done event even when loading throws, but LoadDataCompleted is raised
        /// only on success.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);

            try
            {
                IsLoadingData = true;
                // Both loaders add into TmpFlatStickyGroups, so it must be emptied first or groups
                // from the previous load would be shown twice.
                ClearDisplayedData();

                if (!IsFirstLoadingDataDone)
                {
                    SportFilterViewModel.ParentName = ParentName;
                    SportFilterViewModel.Start();
                    await SportFilterViewModel.StartTask;
                }

                // The fetches here always run with showsLoadingBar false, and the sport filter
                // list is reloaded alongside them.
                await LoadDataAsync(forceRefresh, showsLoadingBar: false, shouldReloadSportFilters: true);

                OnLoadDataCompleted(EventArgs.Empty);
            }

            finally
            {
                IsLoadingData = false;

                OnEventDataLoadingDone(null);
            }
        }

        /// <summary>
        /// If neither loader added a group, a single no-content group is inserted so the list is
        /// never left empty.
        /// </summary>
        void AddNoEventFlatLineIfNothingAvailable()
        {
            if (!TmpFlatStickyGroups.Any())
            {
                TmpFlatStickyGroups.Insert(0, AppStickyGroupNoContentBuilder.GetAppStickyGroupNoContent());
            }
        }

        /// <summary>
        /// Returns true and replaces SportFilterViewModel.Items when the filtered list differs from
        /// the current items in count, or at any position in Id or IsSelected; otherwise returns
        /// false and leaves Items alone. Example: full list [All, id 1, id 2, id 3] with
        /// _sportlistIds {3} gives [All with IndexInList 0, id 3 with IndexInList 1].
        /// </summary>
        private bool UpdateSportFilter()
        {
            var oldSportFilterItems = new Collection<AppSportVm>(SportFilterViewModel.Items);
            var newSportFilterItems = new Collection<AppSportVm>();

            // j walks the full list and i counts only the kept items, so IndexInList is renumbered
            // without gaps; j == 0 keeps the first entry whatever its id.
            for (int i = 0, j = 0; j < _collectionAppSportVm.Count; j++)
            {
                var sport = _collectionAppSportVm[j];

                if (j == 0 || _sportlistIds.Contains(sport.Id))
                {
                    sport.IndexInList = i;
                    i++;
                    newSportFilterItems.Add(sport);
                }
            }

            // Make sure something is selected, if not check "All" (index = 0)
            if (newSportFilterItems.Count > 0)
                newSportFilterItems[0].IsSelected = !newSportFilterItems.Any(x => x.IndexInList != 0 && x.IsSelected);

            // A change in count is enough to replace the list, and it also keeps the position loop
            // below from reading past the end of the old items.
            if (newSportFilterItems.Count != oldSportFilterItems.Count)
            {
                // < Set new collection
                SportFilterViewModel.Items.Clear();
                SportFilterViewModel.Items.AddRange(newSportFilterItems);
                RaisePropertyChanged(() => SportFilterViewModel);

                return true;
            }


            // Same count: a difference at any position in id or selection state still forces a
            // replace.
            for (int i = 0; i < newSportFilterItems.Count; i++)
            {
                var newSportFilterItem = newSportFilterItems[i];
                var oldSportFilterItem = oldSportFilterItems[i];

                if (oldSportFilterItem.Id != newSportFilterItem.Id || !oldSportFilterItem.IsSelected.Equals(newSportFilterItem.IsSelected))
                {
                    // < Set new collection
                    SportFilterViewModel.Items.Clear();
                    SportFilterViewModel.Items.AddRange(newSportFilterItems);
                    RaisePropertyChanged(() => SportFilterViewModel);

                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Runs the prelive, live and optional sport filter loads together through the timeout
        /// helper. The post-processing must wait for all of them, because the placeholder check and
        /// SynchronizeGroups need TmpFlatStickyGroups fully filled. The sport list update also
        /// needs _sportlistIds to hold every id from both results.
        /// </summary>
        private async Task LoadDataAsync(bool forceRefresh, bool showsLoadingBar, bool shouldReloadSportFilters = false)
        {
            var initializers = new List<Task> { LoadPrelivesAsync(forceRefresh, showsLoadingBar), LoadLivesAsync(forceRefresh, showsLoadingBar) };
            if (shouldReloadSportFilters)
            {
                initializers.Add(SportFilterViewModel.LoadData(forceRefresh));
            }
            await _asyncHelper.WhenAllWithTimeoutAsync(initializers);

            AddNoEventFlatLineIfNothingAvailable();
            SynchronizeGroups();

            // Equals is the reference comparison inherited from object, so the copy is rebuilt
            // from Items unless both name the same instance.
            if (_collectionAppSportVm == null || !_collectionAppSportVm.Equals(SportFilterViewModel.Items))
            {
                _collectionAppSportVm = new ObservableCollection<AppSportVm>();
                foreach (var item in SportFilterViewModel.Items)
                {
                    _collectionAppSportVm.Add(item);
                }
            }

            // SportFilterUpdated and the filter view model's done notification are raised only
            // when UpdateSportFilter reports a change.
            var sportIdsModified = UpdateSportFilter();
            if (sportIdsModified)
            {
                OnSportFilterUpdated(EventArgs.Empty);
                SportFilterViewModel.OnEventDataLoadingDone(new SportSportFilterEventArgs { ForceRefresh = false });
            }
        }

        /// <summary>
        /// A null result returns early and leaves AppEventMarketsVm and the groups from this source
        /// unchanged. Prelive groups are appended, so they end up after the live group whichever
        /// fetch finishes first.
        /// </summary>
        private async Task LoadPrelivesAsync(bool forceRefresh, bool showsLoadingBar)
        {
            _eventsFromApi = await ExecuteAsync(x => _sportApiClientProxy.GetEventsAsync(x, forceRefresh, _eventsFiltersProperties), showsLoadingBar: showsLoadingBar);
            if (_eventsFromApi == null)
                return;

            var myAppEventMarketsVm = AppEventMarketsVmBuilder.Build(_eventsFromApi);

            if (myAppEventMarketsVm.FlatStickyGroupEvents != null)
            {
                // Sport ids are recorded before the groups are added, so the sport filter can
                // offer every sport present in these results.
                AddingSportIds(myAppEventMarketsVm, _sportlistIds);

                foreach (var flatStickyGroup in myAppEventMarketsVm.FlatStickyGroupEvents)
                {
                    TmpFlatStickyGroups.Add(flatStickyGroup);
                }
                AppEventMarketsVm = myAppEventMarketsVm;
            }
        }

        /// <summary>
        /// Null markets, and markets without a Sport, are skipped.
        /// </summary>
        private void AddingSportIds(AppEventMarketsVm appEventMarketsVm, ICollection<int> sportlistIds)
        {
            foreach (var appEventMarket in appEventMarketsVm.AppEventMarkets)
            {
                if (appEventMarket == null || appEventMarket.Sport == null)
                    continue;

                AddingIdToList(sportlistIds, appEventMarket.Sport.Id);
            }
        }

        /// <summary>
        /// Returns without adding anything when there is no live group list or no id list; null
        /// live entries, and entries without LiveLiteEvent, are skipped.
        /// </summary>
        private void AddingSportIds(AppLivesVm myAppLivesVm, ICollection<int> sportlistIds)
        {
            if (myAppLivesVm.FlatStickyGroupLiveEvents == null || sportlistIds == null)
                return;

            foreach (var live in myAppLivesVm.LiveEvents)
            {
                if (live == null || live.LiveLiteEvent == null)
                    continue;

                AddingIdToList(sportlistIds, live.LiveLiteEvent.SportId);
            }
        }

        /// <summary>
        /// The Contains check keeps each id at most once however many events share a sport.
        /// </summary>
        private static void AddingIdToList(ICollection<int> sportlistIds, int sportId)
        {
            if (!sportlistIds.Contains(sportId)) sportlistIds.Add(sportId);
        }

        /// <summary>
        /// Exceptions from the fetch or from mapping go to ErrorHandler and are not rethrown, so a
        /// live failure still lets prelive results show. A null mapping result returns before any
        /// group is added.
        /// </summary>
        private async Task LoadLivesAsync(bool forceRefresh, bool showsLoadingBar)
        {
            AppLivesVm myAppLivesVm = null;
            try
            {
                _liveEventsFromApi = await ExecuteAsync(x => _sportApiClientProxy.GetLivesAsync(x, forceRefresh, LivesFilters), showsLoadingBar: showsLoadingBar);
                myAppLivesVm = _liveEventBuilder.MapApiEventsToAppLivesVmAsync(_liveEventsFromApi, false);
                if (myAppLivesVm == null) return;
                // Sets OldLiveEvents to the same list as LiveEvents, or to an empty list when
                // LiveEvents is null; the ref variable itself is not reassigned.
                SetOldLiveEvents(ref myAppLivesVm);
                AddingSportIds(myAppLivesVm, _sportlistIds);
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }

            if (myAppLivesVm?.FlatStickyGroupLiveEvents != null)
            {
                // Inserting at index 0 puts the live group ahead of any prelive groups regardless
                // of which load finished first.
                TmpFlatStickyGroups.Insert(0, myAppLivesVm.FlatStickyGroupLiveEvents);
                AppLivesVm = myAppLivesVm;
            }
        }

        private void SetOldLiveEvents(ref AppLivesVm appLivesVm)
        {
            var oldLiveEvents = appLivesVm == null ? new List<AppLiveLiteVm>() : (appLivesVm.LiveEvents ?? new List<AppLiveLiteVm>());
            if (appLivesVm != null)
                appLivesVm.OldLiveEvents = oldLiveEvents;
        }


        /// <summary>
        /// A load counts as successful when at least one of the two sources produced a view model.
        /// </summary>
        protected override bool IsLoadingSuccess()
        {
            return AppLivesVm != null || AppEventMarketsVm != null;
        }

        /// <summary>
        /// Searches the live results first and falls back to prelive events only when that gives
        /// null; returns null when neither holds the selection or neither has loaded.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {            
            IAppSelectionBettingSlipVm selectionBettingSlipVm = null;
            if (_liveEventsFromApi != null)
            {
                selectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _liveEventsFromApi.Select(x => x.LiveEvent));
            }
            if (selectionBettingSlipVm == null && _eventsFromApi != null)
            {
                selectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _eventsFromApi);
            }
            return selectionBettingSlipVm;
        }

        /// <summary>
        /// Ignored while hidden. If the selection contains the "All" id, SportIds becomes null,
        /// which removes the sport restriction; otherwise the selected ids become the filter.
        /// </summary>
        private async Task OnSelectedSportChanged(SportFilterClickMessage sportFilterClickMessage)
        {
            if (!IsVisible)
                return;

            var sportIds = sportFilterClickMessage.SelectedIds;
            _eventsFiltersProperties.SportIds = !sportIds.Contains(AllSportItemVm.DefaultId) ? sportIds : null;

            await ApplyFilterAsync();
        }


        /// <summary>
        /// A call made while a load runs is dropped, not queued. CounterLoading brackets the work,
        /// and the load is wrapped in the retry helper with the clear step inside, so each retry
        /// starts from an empty group list. Unlike Loading, LoadDataCompleted is raised in the
        /// finally block, even when the load fails.
        /// </summary>
        private async Task ApplyFilterAsync(bool forceRefresh = false, bool showsLoadingBar = false, bool shouldReloadSportFilters = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);

            IsLoadingData = true;
            CounterLoading++;

            try
            {
                await this.ExecuteAndRetryOnExceptionAsync(async () =>
                {
                    ClearDisplayedData();

                    await LoadDataAsync(forceRefresh, showsLoadingBar, shouldReloadSportFilters);
                });
            }
            finally
            {
                CounterLoading--;
                IsLoadingData = false;
                OnLoadDataCompleted(EventArgs.Empty);
                OnEventDataLoadingDone(null);
            }
        }


        void ClearDisplayedData()
        {
            ClearTmpFlatStickyGroups();
        }

        /// <summary>
        /// IsFirstLoadingDone is set after the handlers run, and stays true after the first
        /// completion.
        /// </summary>
        private void OnLoadDataCompleted(EventArgs e)
        {
            var handler = LoadDataCompleted;
            if (handler != null)
                handler(this, e);

            IsFirstLoadingDone = true;
            RaisePropertyChanged(() => IsFirstLoadingDone);
        }

        private void OnSportFilterUpdated(EventArgs e)
        {
            var handler = SportFilterUpdated;
            if (handler != null)
                handler(this, e);
        }

        private void OnSportUserContextChanged(SportUserContextChanged obj)
        {
            SetFiltersVisibility();
        }

        /// <summary>
        /// Each toggle is shown only when the user context supports it: multi-boost when
        /// MultipleBetBonus is non-null, cash-out and streaming from their own flags. Each setter
        /// updates IsAnyFilterVisible.
        /// </summary>
        void SetFiltersVisibility()
        {
            IsMultiBoostFilterVisible = SportUserContext.MultipleBetBonus != null;
            IsCashOutFilterVisible = SportUserContext.HasCashoutOffer;
            IsLiveStreamingFilterVisible = SportUserContext.HasLiveStreaming;
        }

        /// <summary>
        /// On show, subscribes once to each message and turns off any active filter whose toggle is
        /// no longer visible, then reapplies filters. On hide, flags a reload if the first load
        /// never completed, then unsubscribes, disposes and nulls each token so the next show
        /// subscribes again.
        /// </summary>
        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);

            SetFiltersVisibility();

            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("Live");
                if (_tokenSportFilterClickMessage == null)
                    _tokenSportFilterClickMessage = Messenger.AsyncSubscribe<SportFilterClickMessage>(OnSelectedSportChanged);
                if (_betNowToken == null)
                    _betNowToken = Messenger.AsyncSubscribe<BetNowClickMessage>(OnBetNowClicked);
                if (_sportUserContextChangedSubscriptionToken == null)
                    _sportUserContextChangedSubscriptionToken = Messenger.SubscribeOnMainThread<SportUserContextChanged>(OnSportUserContextChanged);
                var shouldApplyFilters = false;

                // Example: multi-boost-only was on, then the context lost MultipleBetBonus; the
                // toggle is hidden, so the flag is cleared and the list is reloaded without the
                // boost restriction.
                if (DisplayMultiBoostMatchesOnly && !IsMultiBoostFilterVisible)
                {
                    DisplayMultiBoostMatchesOnly = false;
                    shouldApplyFilters = true;
                }
                if (DisplayOnlyMatchesHavingCashOut && !IsCashOutFilterVisible)
                {
                    DisplayOnlyMatchesHavingCashOut = false;
                    shouldApplyFilters = true;
                }
                if (DisplayLiveStreamingFilterOnly && !IsLiveStreamingFilterVisible)
                {
                    DisplayLiveStreamingFilterOnly = false;
                    shouldApplyFilters = true;
                }
                if (shouldApplyFilters)
                {
                    // The command is run only when a filter was cleared above, which avoids a
                    // reload on every show.
                    OnFiltersStateChanged.Execute(null);
                }
            }
            else
            {
                if (!IsFirstLoadingDone)
                    ReloadDataNextAtNextDisplay = true;

                if (_betNowToken != null)
                {
                    Messenger.Unsubscribe<BetNowClickMessage>(_betNowToken);
                    _betNowToken.DisposeIfDisposable();
                    _betNowToken = null;
                }
                if (_tokenSportFilterClickMessage != null)
                {
                    Messenger.Unsubscribe<SportFilterClickMessage>(_tokenSportFilterClickMessage);
                    _tokenSportFilterClickMessage.DisposeIfDisposable();
                    _tokenSportFilterClickMessage = null;
                }

                if (_sportUserContextChangedSubscriptionToken != null)
                {
                    Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                    _sportUserContextChangedSubscriptionToken.DisposeIfDisposable();
                    _sportUserContextChangedSubscriptionToken = null;
                }
            }
        }

        /// <summary>
        /// Ignored while hidden; otherwise opens the live or prelive page for NavigationId
        /// depending on IsLive.
        /// </summary>
        async Task OnBetNowClicked(BetNowClickMessage message)
        {
            if (!IsVisible)
                return;
            if (message.IsLive)
            {
                await NavigateToLive(message.NavigationId);
            }
            else
            {
                await NavigateToPreLive(message.NavigationId);
            }
        }

        /// <summary>
        /// The starting filter asks for live events restricted to today's date, formatted by
        /// ToFilterFormattedString.
        /// </summary>
        void InitFilters()
        {
            _eventsFiltersProperties = new EventsFilterProperties
            {
                HasLive = true,
                Date = DateTime.Now.ToFilterFormattedString()
            };
        }

        /// <summary>
        /// Drops the date restriction so later loads cover all dates. Returns true only on the call
        /// that removes it; this method does not reload, so the caller must reload to see the wider
        /// results.
        /// </summary>
        public bool LoadMoreCommand()
        {
            var wasFilterChanged = false;
            if (_eventsFiltersProperties.Date != null)
            {
                _eventsFiltersProperties.Date = null;
                wasFilterChanged = true;
            }

            return wasFilterChanged;
        }

        void InitViewModel()
        {
            SportFilterViewModel = Cirrious.CrossCore.Mvx.IocConstruct<SportSportFilterViewModel>();
        }

        /// <summary>
        /// Reloads only when the connectivity check passes, and also reloads the sport filter list.
        /// </summary>
        public override async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            if (this.IsNetworkConnectedIfNotthenDisplay())
            {
                await ApplyFilterAsync(forceRefresh, showsLoadingBar, shouldReloadSportFilters: true);
            }
        }

        public bool DisplayOnlyMatchesHavingCashOut { get; set; }

        private bool _isCashOutFilterVisible;
        public bool IsCashOutFilterVisible
        {
            get
            {
                return _isCashOutFilterVisible;
            }
            private set
            {
                if (_isCashOutFilterVisible != value)
                {
                    _isCashOutFilterVisible = value;
                    // Each of the three visibility setters recomputes IsAnyFilterVisible from all
                    // three, so it is true whenever at least one toggle is shown.
                    IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                    RaisePropertyChanged(() => IsCashOutFilterVisible);
                }
            }
        }

        private ICommand _onFiltersStateChanged;

        /// <summary>
        /// Created once on first access and then reused. It copies the toggle states into the
        /// shared filter, then reloads. CashOut and LiveStreaming are set to null, meaning no
        /// constraint, when the user context does not support them; Boost is always copied.
        /// </summary>
        public ICommand OnFiltersStateChanged
        {
            get {
                return _onFiltersStateChanged ?? (_onFiltersStateChanged = new AsyncCommand(async () =>
                {
                    if (!IsVisible) return;
                    _eventsFiltersProperties.CashOut = SportUserContext.IsCashoutEnabled ? DisplayOnlyMatchesHavingCashOut : (bool?)null;
                    _eventsFiltersProperties.Boost = DisplayMultiBoostMatchesOnly;
                    _eventsFiltersProperties.LiveStreaming = SportUserContext.HasLiveStreaming ? DisplayLiveStreamingFilterOnly : (bool?)null;
                    await ApplyFilterAsync();
                }));
            }
        }

        private bool _isAnyFilterVisible;
        public bool IsAnyFilterVisible
        {
            get
            {
                return _isAnyFilterVisible;
            }
            private set
            {
                if (_isAnyFilterVisible != value)
                {
                    _isAnyFilterVisible = value;
                    RaisePropertyChanged(() => IsAnyFilterVisible);
                }
            }
        }

        private bool _isMultiBoostFilterVisible;
        public bool IsMultiBoostFilterVisible {
            get
            {
                return _isMultiBoostFilterVisible;
            }
            private set
            {
                if (_isMultiBoostFilterVisible != value)
                {
                    _isMultiBoostFilterVisible = value;
                    IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                    RaisePropertyChanged(() => IsMultiBoostFilterVisible);
                }
            }
        }
        public bool DisplayMultiBoostMatchesOnly { get; set; }

        private bool _isLiveStreamingFilterVisible;
        public bool IsLiveStreamingFilterVisible
        {
            get
            {
                return _isLiveStreamingFilterVisible;
            }
            private set
            {
                if (_isLiveStreamingFilterVisible != value)
                {
                    _isLiveStreamingFilterVisible = value;
                    IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                    RaisePropertyChanged(() => IsLiveStreamingFilterVisible);
                }
            }
        }

        public bool DisplayLiveStreamingFilterOnly { get; set; }

        /// <summary>
        /// Translated again on every read, so the label follows the current translation.
        /// </summary>
        public string FilersCollapsedLabel
        {
            get {
                return SportMobileTranslationKeys.FiltersCollapsedLabel.Translate();
            }
        }
    }
}
