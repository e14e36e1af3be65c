/*
 * Builds the calendar screen as one flat list of sticky groups: pre-live events for the selected
 * date, with live events placed in front when that date is today. Loading and ApplyFilterAsync
 * both clear the temporary group list and then go through LoadDataAsync, so the list is rebuilt
 * from scratch on every load. The date, sport, boost, cash-out and live-streaming choices all go
 * into the one shared _eventsFilterProperties instance, which both API calls read. Messenger
 * subscriptions exist only while the screen is visible, and IsLoadingData drops any load requested
 * while another is running. The raw API results are kept after mapping so betting slip lookups can
 * resolve selection ids.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Apps.Core.Vm.Live;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.Filters;
using Sport.Business.Enumerations.Translations;
using System.Linq;
using System.Collections.Generic;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Services;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.ViewModels
{
    public class SportCalendarViewModel : SportBaseWithFlatStickyGroupsViewModel, IMultiBoostFilter, ICashOutFilter, ILiveStreamingFilter
    {
        #region Fields

        /// <summary>
        /// Used as the screen name sent to the tag manager and passed to the sport filter as its
        /// parent name.
        /// </summary>
        public const string ParentName = "Calendar";

		private readonly ILiveEventBuilder _liveEventBuilder;
		private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly ISelectionBettingSlipBuilder _selectionBettingSlipBuilder;

		/// <summary>
		/// Single mutable filter state. InitFilters sets its date to today, the message handlers
		/// and OnFiltersStateChanged change it, and LoadPreLives and LoadLives read it.
		/// </summary>
		private EventsFilterProperties _eventsFilterProperties;
		/// <summary>
		/// Converted again on every access, so each live request sees the current date and filter
		/// values.
		/// </summary>
		private LivesFilterProperties LivesFilters { get { return _eventsFilterProperties.ToLivesFilterProperties(); } }

        /// <summary>
        /// A null token means not subscribed; SubscribeToMessages and UnsubscribeToMessages rely on
        /// this to avoid double subscription.
        /// </summary>
        private MvxSubscriptionToken _sportFilterToken;
        private MvxSubscriptionToken _dateFilterToken;
        private MvxSubscriptionToken _betNowToken;
        private MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;
        private MvxSubscriptionToken _filtersStateChangedSubscriptionToken;


		/// <summary>
		/// Raw API results kept for GetSelectionBettingSlipVm. The live results are only reassigned
		/// when the date filter is today.
		/// </summary>
		private IEnumerable<LiveResumeVm> _liveEventsFromApi;
	    private IEnumerable<EventVm> _eventsFromApi;

	    private AppEventMarketsVm _appEventMarketsVm;
		private AppLivesVm _appLivesVm;

		#endregion



		#region Properties

		public SportSportFilterViewModel SportFilterViewModel { get; set; }
		public SportDateFilterViewModel DateFilterViewModel { get; set; }

		public AppEventMarketsVm AppEventMarketsVm
		{
			get { return _appEventMarketsVm;}
		    set { _appEventMarketsVm = value; RaisePropertyChanged(() => AppEventMarketsVm); }
		}

		public AppLivesVm AppLivesVm
		{
			get { return _appLivesVm; }
		    set { _appLivesVm = value; RaisePropertyChanged(() => AppLivesVm); }
		}

	    /// <summary>
	    /// Raised after a successful Loading and after every ApplyFilterAsync, including failed
	    /// ones, because that call fires from a finally block.
	    /// </summary>
	    public event EventHandler LoadDataCompleted;

		public bool IsFirstLoadingDone { get; set; }

	    /// <summary>
	    /// Set when the screen is hidden before the first load has completed.
	    /// </summary>
	    public bool ReloadDataNextAtNextDisplay { get; set; }



        private bool _isAnyFilterVisible;
        /// <summary>
        /// Recomputed by each of the three filter visibility setters; notifies only on a real
        /// change.
        /// </summary>
        public bool IsAnyFilterVisible
        {
            get { return _isAnyFilterVisible; }
            private set
            {
                if (_isAnyFilterVisible == value)
                    return;

                _isAnyFilterVisible = value;
                RaisePropertyChanged(() => IsAnyFilterVisible);
            }
        }

        private bool _isMultiBoostFilterVisible;
        public bool IsMultiBoostFilterVisible
        {
            get { return _isMultiBoostFilterVisible; }
            private set
            {
                if (_isMultiBoostFilterVisible == value)
                    return;

                _isMultiBoostFilterVisible = value;
                // Runs after the field is stored, so the new value is included in the OR.
                IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                RaisePropertyChanged(() => IsMultiBoostFilterVisible);
            }
        }
        /// <summary>
        /// Plain auto-properties without change notification; the filter flags only reach the
        /// request when OnFiltersStateChanged runs.
        /// </summary>
        public bool DisplayMultiBoostMatchesOnly { get; set; }

        public bool DisplayOnlyMatchesHavingCashOut { get; set; }

        private bool _isCashOutFilterVisible;
        public bool IsCashOutFilterVisible
        {
            get { return _isCashOutFilterVisible; }
            private set
            {
                if (_isCashOutFilterVisible == value)
                    return;

                _isCashOutFilterVisible = value;
                IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                RaisePropertyChanged(() => IsCashOutFilterVisible);
            }
        }

        private bool _isLiveStreamingFilterVisible;
        public bool IsLiveStreamingFilterVisible
        {
            get { return _isLiveStreamingFilterVisible; }
            private set
            {
                if (_isLiveStreamingFilterVisible == value)
                    return;

                _isLiveStreamingFilterVisible = value;
                IsAnyFilterVisible = IsMultiBoostFilterVisible || IsCashOutFilterVisible || IsLiveStreamingFilterVisible;
                RaisePropertyChanged(() => IsLiveStreamingFilterVisible);
            }
        }
        public bool DisplayLiveStreamingFilterOnly { get; set; }

        #endregion

        #region Methods

        #region Init
        /// <summary>
        /// Child filter view models and the default filter state are ready before any load can run.
        /// </summary>
        public SportCalendarViewModel(ISportApiClientProxy sportApiClientProxy, ISportUserContext sportUserContext, ILiveEventBuilder liveEventBuilder, ISelectionBettingSlipBuilder selectionBettingSlipBuilder)
            : base(sportUserContext)
		{
            _sportApiClientProxy = sportApiClientProxy;

			_liveEventBuilder = liveEventBuilder;
            _selectionBettingSlipBuilder = selectionBettingSlipBuilder;

            InitViewModels();
            InitFilters();
        }

        private void InitViewModels()
        {
            SportFilterViewModel = Mvx.IocConstruct<SportSportFilterViewModel>();
            DateFilterViewModel = Mvx.IocConstruct<SportDateFilterViewModel>();
        }

        /// <summary>
        /// Looks in the live events first and then in the pre-live events. When a selection id
        /// exists in both, the live mapping wins. Returns null when neither list is loaded or
        /// neither mapping finds the id.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            IAppSelectionBettingSlipVm appSelectionBettingSlipVm = null;

            if (_liveEventsFromApi != null)
            {
                appSelectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _liveEventsFromApi.Select(x => x.LiveEvent));
            }

            if (appSelectionBettingSlipVm == null && _eventsFromApi != null)
            {
                appSelectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _eventsFromApi);
            }

            return appSelectionBettingSlipVm;
        }

        /// <summary>
        /// Counts as success when either the live model or the pre-live model was produced.
        /// </summary>
        protected override bool IsLoadingSuccess()
        {
			return AppLivesVm != null || AppEventMarketsVm != null;
        }

        #endregion

        #region Loading



        /// <summary>
        /// Returns at once if a load is running. On the first load it starts the date and sport
        /// filter view models together and awaits both before fetching events. The finally block
        /// resets the guard and signals done even on an exception, while LoadDataCompleted is
        /// raised only on success.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);

            try
            {
                IsLoadingData = true;
                // Both loaders append to or insert into TmpFlatStickyGroups, so without this clear
                // every reload would duplicate the groups.
                ClearDisplayedData();

                if (!IsFirstLoadingDataDone)
                {
                    DateFilterViewModel.Start();

                    SportFilterViewModel.ParentName = ParentName;
                    SportFilterViewModel.Start();

                    await DateFilterViewModel.StartTask;
                    await SportFilterViewModel.StartTask;
                }
                await LoadDataAsync(forceRefresh, false, true);
                OnLoadDataCompleted(EventArgs.Empty);
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
           
        }

        /// <summary>
        /// Pre-live groups are appended first, then live groups are inserted at index 0 so they sit
        /// on top. The placeholder is added only after both loaders have run, and then the groups
        /// are synchronized. When filters are reloaded, the date filter reloads before the fetch
        /// and the sport filter after it.
        /// </summary>
        private async Task LoadDataAsync(bool forceRefresh, bool showsLoadingBar, bool shouldReloadFilters = false)
        {
            if (shouldReloadFilters)
            {
                DateFilterViewModel.LoadData(true);
            }

            await LoadPreLives(forceRefresh, showsLoadingBar);
            await LoadLives(forceRefresh, showsLoadingBar);
            AddNoEventFlatLineIfNothingAvailable();
            SynchronizeGroups();

            if (shouldReloadFilters)
            {
                await SportFilterViewModel.LoadData(forceRefresh);
            }
        }

        /// <summary>
        /// Checked after both loaders have run, so at most one placeholder is added, and only when
        /// neither gave any group.
        /// </summary>
        private void AddNoEventFlatLineIfNothingAvailable()
        {
            if (!TmpFlatStickyGroups.Any())
            {
                TmpFlatStickyGroups.Insert(0, AppStickyGroupNoContentBuilder.GetAppStickyGroupNoContent());
            }
        }

	    private async Task LoadLives(bool forceRefresh, bool showsLoadingBar)
		{
            // Lives are fetched only when the filter date equals today's formatted date. For any
            // other date, AppLivesVm keeps its previous value.
            if (_eventsFilterProperties.Date == Helpers.DateTimeHelper.ToFilterFormattedString(DateTime.Now))
		    {
                // Captured before AppLivesVm is replaced so the new model can receive the previous
                // list. Falls back to an empty list when there is no model or its list is null.
                var oldLiveEvents = AppLivesVm == null ? new List<Vm.Live.AppLiveLiteVm>() : (AppLivesVm.LiveEvents ?? new List<Vm.Live.AppLiveLiteVm>());

                this._liveEventsFromApi = await ExecuteAsync(x => _sportApiClientProxy.GetLivesAsync(x, forceRefresh, LivesFilters), false, showsLoadingBar);
                AppLivesVm = _liveEventBuilder.MapApiEventsToAppLivesVmAsync(_liveEventsFromApi, false);
                // Set only when the builder returned a model.
                if (AppLivesVm != null)
                    AppLivesVm.OldLiveEvents = oldLiveEvents;

                // Inserted at index 0, ahead of the pre-live groups that were already appended.
                if (AppLivesVm != null && AppLivesVm.FlatStickyGroupLiveEvents != null)
                {
                    TmpFlatStickyGroups.Insert(0, AppLivesVm.FlatStickyGroupLiveEvents);
                }
		    }
		}

		private async Task LoadPreLives(bool forceRefresh, bool showsLoadingBar)
		{
		    // When the result is null, AppEventMarketsVm keeps its previous value and no groups
		    // are added.
		    this._eventsFromApi = await ExecuteAsync(ct => _sportApiClientProxy.GetEventsAsync(ct, forceRefresh, _eventsFilterProperties), false, showsLoadingBar);
			if (_eventsFromApi != null)
			{
				AppEventMarketsVm = AppEventMarketsVmBuilder.Build(_eventsFromApi);

				if (AppEventMarketsVm.FlatStickyGroupEvents != null)
				{

					foreach (var flatStickyGroup in AppEventMarketsVm.FlatStickyGroupEvents)
					{
                        TmpFlatStickyGroups.Add(flatStickyGroup);
					}
				}
			}
		}

	    /// <summary>
	    /// The handler is copied to a local before the null check so an unsubscription between
	    /// check and call can't cause a null call. IsFirstLoadingDone is an auto-property, so its
	    /// change is raised here by hand.
	    /// </summary>
	    private void OnLoadDataCompleted(EventArgs e)
	    {
	        var handler = LoadDataCompleted;
            if (handler != null)
            {
                handler(this, e);
            }

            IsFirstLoadingDone = true;
            RaisePropertyChanged(() => IsFirstLoadingDone);
	    }

        private void ClearDisplayedData()
        {
            ClearTmpFlatStickyGroups();
        }

        #endregion

        #region Filters

        /// <summary>
        /// SportIds is left unset, so the first request carries no sport restriction.
        /// </summary>
        private void InitFilters()
		{
			_eventsFilterProperties = new EventsFilterProperties
			{
                Date = Helpers.DateTimeHelper.ToFilterFormattedString(DateTime.Now)
			};
		}

        /// <summary>
        /// Default arguments make filter-triggered reloads leave the filter view models alone;
        /// Refresh passes true to reload them too. The retry wrapper clears the groups at the start
        /// of each attempt, so a retried load doesn't stack groups from a failed one.
        /// </summary>
        private async Task ApplyFilterAsync(bool forceRefresh = false, bool showsLoadingBar = false, bool shouldReloadFilters = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);
            IsLoadingData = true;
            CounterLoading++;

            try
            {
                await ExecuteAndRetryOnExceptionAsync(async () =>
                {
                    ClearDisplayedData();
                    await LoadDataAsync(forceRefresh, showsLoadingBar, shouldReloadFilters);
                });
            }
            finally
            {
                CounterLoading--;
                IsLoadingData = false;
                // Called in finally, so IsFirstLoadingDone becomes true even when every attempt
                // failed.
                OnLoadDataCompleted(EventArgs.Empty);
                OnEventDataLoadingDone(null);
            }
            
        }

		/// <summary>
		/// Ignored while hidden. Only the date part is kept, formatted the same way as the default
		/// date in InitFilters.
		/// </summary>
		private async Task OnSelectedDateChanged(DateFilterClickMessage dateFilterClickMessage)
		{
            if (!IsVisible)
                return;

			var date = dateFilterClickMessage.SelectedDate;
            _eventsFilterProperties.Date = Helpers.DateTimeHelper.ToFilterFormattedString(date.Date);
			await ApplyFilterAsync();
		}

		private async Task OnSelectedSportChanged(SportFilterClickMessage sportFilterClickMessage)
		{
            if (!IsVisible)
                return;

            var sportIds = sportFilterClickMessage.SelectedIds;

            // A selection containing AllSportItemVm.DefaultId clears the restriction (SportIds =
            // null); a selection such as {3, 5} without it is passed through as is.
            _eventsFilterProperties.SportIds = !sportIds.Contains(AllSportItemVm.DefaultId) ? sportIds : null;
            await ApplyFilterAsync();
		}

        /// <summary>
        /// The cash-out flag is stored before the command runs, because the command reads it into
        /// the filter.
        /// </summary>
        private void OnFiltersStateChangedMessage(FiltersStateChangedMessage filtersStateChangediltersStateChangedMessage)
        {
            DisplayOnlyMatchesHavingCashOut = filtersStateChangediltersStateChangedMessage.IsCashOutFilterEnabled;
            OnFiltersStateChanged.Execute(null);
            RaisePropertyChanged(() => DisplayOnlyMatchesHavingCashOut);
        }

        private ICommand _onFiltersStateChanged;
        public ICommand OnFiltersStateChanged
        {
            get
            {
                // Created lazily once and reused on later accesses.
                return _onFiltersStateChanged ?? (_onFiltersStateChanged = new AsyncCommand(async () =>
                {
                    if (!IsVisible) return;

                    _eventsFilterProperties.Boost = DisplayMultiBoostMatchesOnly;
                    // When the user context disables cash-out or live streaming, that filter is
                    // sent as null rather than false. For example, HasLiveStreaming false gives
                    // LiveStreaming = null whatever the toggle says.
                    _eventsFilterProperties.CashOut = SportUserContext.IsCashoutEnabled ? (bool?)DisplayOnlyMatchesHavingCashOut : null;
                    _eventsFilterProperties.LiveStreaming = SportUserContext.HasLiveStreaming ? (bool?)DisplayLiveStreamingFilterOnly : null;

                    await ApplyFilterAsync();
                }));
            }
        }
        #endregion
        #region Navigation

	    public string FilersCollapsedLabel
	    {
	        get { return SportMobileTranslationKeys.FiltersCollapsedLabel.Translate(); }
	    }

	    private void OnSportUserContextChanged(SportUserContextChanged obj)
	    {
	        SetFiltersVisibility();
	    }

        /// <summary>
        /// Visibility follows the user context: the boost filter shows when MultipleBetBonus is
        /// set, and the other two follow their context flags.
        /// </summary>
        private void SetFiltersVisibility()
        {

            IsMultiBoostFilterVisible = SportUserContext.MultipleBetBonus != null;
            IsCashOutFilterVisible = SportUserContext.HasCashoutOffer;
            IsLiveStreamingFilterVisible = SportUserContext.HasLiveStreaming;
        }

	    /// <summary>
	    /// The base call runs first, so IsVisible is updated before the handlers check it. When
	    /// shown, the screen subscribes, turns off any active filter whose toggle is now hidden and
	    /// reapplies the filters once. When hidden, it unsubscribes.
	    /// </summary>
	    public override void SetIsVisible(bool isVisible)
	    {
            base.SetIsVisible(isVisible);

	        SetFiltersVisibility();

            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget(ParentName);

                SubscribeToMessages();

                // Collects every reset, so the filters are reapplied once even if all three were
                // turned off.
                var asFilteringChanged = false;

                if (DisplayMultiBoostMatchesOnly && !IsMultiBoostFilterVisible)
                {
                    DisplayMultiBoostMatchesOnly = false;
                    asFilteringChanged = true;
                }

                if (DisplayOnlyMatchesHavingCashOut && !IsCashOutFilterVisible)
                {
                    DisplayOnlyMatchesHavingCashOut = false;
                    asFilteringChanged = true;
                }

                if (DisplayLiveStreamingFilterOnly && !IsLiveStreamingFilterVisible)
                {
                    DisplayLiveStreamingFilterOnly = false;
                    asFilteringChanged = true;
                }

                if (asFilteringChanged)
                {
                    OnFiltersStateChanged.Execute(null);
                }
            }
            else
            {
                UnsubscribeToMessages();
                if (!IsFirstLoadingDone)
                    ReloadDataNextAtNextDisplay = true;
            }
	    }

        #endregion

		#region Messages

        /// <summary>
        /// Each subscription is created only when its token is null, so repeated visibility changes
        /// don't register handlers twice.
        /// </summary>
        private void SubscribeToMessages()
	    {
            if (_sportFilterToken == null)
                _sportFilterToken = Messenger.AsyncSubscribe<SportFilterClickMessage>(OnSelectedSportChanged);
            if (_dateFilterToken == null)
                _dateFilterToken = Messenger.AsyncSubscribe<DateFilterClickMessage>(OnSelectedDateChanged);
            if (_betNowToken == null)
                _betNowToken = Messenger.AsyncSubscribe<BetNowClickMessage>(OnBetNowClicked);
            if (_sportUserContextChangedSubscriptionToken == null)
                _sportUserContextChangedSubscriptionToken = Messenger.SubscribeOnMainThread<SportUserContextChanged>(OnSportUserContextChanged);
            if (_filtersStateChangedSubscriptionToken == null)
                _filtersStateChangedSubscriptionToken = Messenger.Subscribe<FiltersStateChangedMessage>(OnFiltersStateChangedMessage);
	    }

        /// <summary>
        /// Each token is unsubscribed, disposed and nulled, so the next SubscribeToMessages creates
        /// it again.
        /// </summary>
        private void UnsubscribeToMessages()
	    {
            if (_sportFilterToken != null)
            {
                Messenger.Unsubscribe<SportFilterClickMessage>(_sportFilterToken);
                _sportFilterToken.DisposeIfDisposable();
                _sportFilterToken = null;
            }
            if (_dateFilterToken != null)
            {
                Messenger.Unsubscribe<DateFilterClickMessage>(_dateFilterToken);
                _dateFilterToken.DisposeIfDisposable();
                _dateFilterToken = null;
            }
            if (_betNowToken != null)
            {
                Messenger.Unsubscribe<BetNowClickMessage>(_betNowToken);
                _betNowToken.DisposeIfDisposable();
                _betNowToken = null;
            }
            if (_sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                _sportUserContextChangedSubscriptionToken.DisposeIfDisposable();
                _sportUserContextChangedSubscriptionToken = null;
            }
            if (_filtersStateChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<FiltersStateChangedMessage>(_filtersStateChangedSubscriptionToken);
                _filtersStateChangedSubscriptionToken.DisposeIfDisposable();
                _filtersStateChangedSubscriptionToken = null;
            }
		}

		/// <summary>
		/// Ignored while hidden; routes to live or pre-live navigation by the message's IsLive
		/// flag.
		/// </summary>
		private async Task OnBetNowClicked(BetNowClickMessage message)
		{
            if (!IsVisible) return;

		    if (message.IsLive)
		    {
		        await NavigateToLive(message.NavigationId);
		    }
		    else
		    {
		        await NavigateToPreLive(message.NavigationId);
            }
		}
        #endregion

        /// <summary>
        /// Runs only when the network check passes. Passes shouldReloadFilters true, so the date
        /// and sport filters reload along with the events.
        /// </summary>
        public override async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            if (this.IsNetworkConnectedIfNotthenDisplay())
            {
                await ApplyFilterAsync(forceRefresh, showsLoadingBar, true);
            }
        }

        #endregion
    }
}
