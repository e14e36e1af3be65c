/*
 * Drives the live-match page: it loads one live event, maps it into a display model and refreshes
 * that model on a timer, and it also serves the raw live JSON to the scoreboard web view. A full
 * load in Loading fetches the event, either as JSON deserialized locally or as an object from the
 * API proxy depending on whether SetIsBeingDisplayed was called, and builds AppLiveVm through the
 * live builder. RefreshLiveAsync then fetches deltas built from that AppLiveVm, merges new and
 * updated markets into a local market list and reapplies the last market-category filter. Both
 * paths share the IsLoadingData guard, and both leave the page through RedirectToMultiplexPage
 * when the live is missing or ended. Cached JSON strings feed the web view interceptors, and the
 * market lists feed betting-slip lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.Common;
using Sport.Common.Extensions;
using Sport.Common.Json;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.ViewModels
{
    public class SportLiveViewModel : SportBaseWithFlatStickyGroupsViewModel, IInterceptingViewModel, IAutomationTestTagging
    {
        #region Attributes

        private readonly ILiveBuilder _liveBuilder;
        private readonly ISportApiClientProxy _sportApiClientProxy;
        /// <summary>
        /// Last market-category code applied by ApplyFilterOnMarkets; RefreshLiveAsync reapplies it
        /// after each refresh so the user's chosen category survives new data.
        /// </summary>
        private string _lastMarketTypeCategoryCode;

        private LiteLiveVmComents _liteLiveVmComents;
        
        /// <summary>
        /// Running copy of the event's markets: seeded from the full load, extended with each
        /// refresh's new markets, and given each refresh's updated selections; it is the last
        /// fallback in GetSelectionBettingSlipVm.
        /// </summary>
        private List<MarketVm> _markets = new List<MarketVm>();
        /// <summary>
        /// Most recent refresh delta; GetSelectionBettingSlipVm reads its new markets and its
        /// updated selections keyed by market id.
        /// </summary>
        private LiteLiveUpdateVmComents _myLiveVmRefreshed;

        /// <summary>
        /// Raw JSON of the latest refresh, overwritten by every RefreshLiveAsync and returned by
        /// the "refreshscoreboard" interceptor.
        /// </summary>
        private string _myLiveVmJsonRefreshed;
        /// <summary>
        /// Raw JSON of the full load, kept so the "onlyscoreboard" interceptor can return it
        /// without a second request.
        /// </summary>
        private string _myLiveVmJsonFirstLoad;

        private bool _isLoadingSuccess;
        private bool _scoreboardWebviewLoaded;
        /// <summary>
        /// Category codes that arrive while a filter is being applied; they are applied one by one,
        /// in arrival order, once the current filter finishes.
        /// </summary>
        private readonly Queue<string> _marketTypeCategoryCodeToFilterQueue = new Queue<string>();
        /// <summary>
        /// True until the scoreboard URL is first loaded on becoming visible; KillMe sets it back
        /// so a reused instance loads the scoreboard again.
        /// </summary>
        private bool _theScoreBoardWasNeverDisplayed;

        private readonly ITranslationsService _translationsService;
        private readonly ISelectionBettingSlipBuilder _selectionBettingSlipBuilder;
        private readonly IMarketTypeCategoryBuilder _marketTypeCategoryBuilder;

        private readonly JsonHelper _jsonHelper;

        #endregion

        public SportBaseWebViewModel LiveScoreboardViewModel { get; set; }

        /// <summary>
        /// AppLiveVm is created here, empty, so the properties that delegate to it have a target
        /// before the first load, and the interceptors are registered before any web view can query
        /// them.
        /// </summary>
        public SportLiveViewModel(ISportApiClientProxy sportApiClientProxy,
            ILiveBuilder liveBuilder, IFlatMarketsBuilder flatMarketsBuilder, IFlatEventsLiveBuilder flatEventsLiveBuilder,
            ISportUserContext sportUserContext,
            ITranslationsService translationsService, ISelectionBettingSlipBuilder selectionBettingSlipBuilder,
            IMarketTypeCategoryBuilder marketTypeCategoryBuilder)
            : base(sportUserContext)
        {
            _sportApiClientProxy = sportApiClientProxy;
            _liveBuilder = liveBuilder;
            _translationsService = translationsService;
            _selectionBettingSlipBuilder = selectionBettingSlipBuilder;
            _marketTypeCategoryBuilder = marketTypeCategoryBuilder;
            AppLiveVm = new AppLiveVm(flatMarketsBuilder, flatEventsLiveBuilder);
            _theScoreBoardWasNeverDisplayed = true;
            _scoreboardWebviewLoaded = false;

            InitWebviewInterceptors();

            LiveScoreboardViewModel = Mvx.IocConstruct<SportBaseWebViewModel>();
            _jsonHelper = new JsonHelper();

        }

        /// <summary>
        /// Marks the scoreboard as not loaded, forces a reload with the loading bar, then points
        /// the scoreboard at its URL again; a load failure is handled so that the URL reload and
        /// the base call still run.
        /// </summary>
        protected async override Task OnLanguageChangedAsync()
        {
            ScoreboardWebviewLoaded = false;
            try
            {
                await this.Loading(true, true);
            }
            catch (Exception exception)
            {
                this.ErrorHandler.Handle(exception);
            }
            this.LoadWebviewScoreboardUrl();
            await base.OnLanguageChangedAsync();
        }

        #region Properties View

        /// <summary>
        /// The setter raises change notifications for both AppLiveVm and AppEventVm, because views
        /// may be bound to either of them.
        /// </summary>
        public AppEventVm AppEventVm
        {
            get { return AppLiveVm.AppEventVm; }
            set
            {
                AppLiveVm.AppEventVm = value;
                RaiseEvent();
            }
        }
        
        public string Contestant1
        {
            get { return AppLiveVm.Contestant1; }
            set
            {
                AppLiveVm.Contestant1 = value;
                RaisePropertyChanged(() => Contestant1);
            }
        }

        public string Contestant2
        {
            get { return AppLiveVm.Contestant2; }
            set
            {
                AppLiveVm.Contestant2 = value;
                RaisePropertyChanged(() => Contestant2);
            }
        }

        /// <summary>
        /// True when the coverage level reaches the minimum, e.g. level 3 with minimum 2 gives
        /// true, and level 1 with minimum 2 gives false.
        /// </summary>
        public bool IsBetRadarAnimatedScoreboard
        {
            get { return (AppLiveVm.BetradarScoreboardCoverageLevel >= AppLiveVm.BetradarCoverageMinimumLevel); }
        }

        public System.Collections.ObjectModel.ObservableCollection<AppFlatCommentVm> LiveComents
        {
            get { return AppLiveVm.LiveComents; }
            set
            {
                AppLiveVm.LiveComents = value;
                RaisePropertyChangedLiveComents();
            }
        }

        public void RaisePropertyChangedLiveComents()
        {
            RaisePropertyChanged(() => LiveComents);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<AppStatisticVm> Statistics
        {
            get { return AppLiveVm.Statistics; }
            set
            {
                AppLiveVm.Statistics = value;
                RaisePropertyChanged(() => Statistics);
            }
        }

        public AppTeamCompositionVm TeamCompositions
        {
            get { return AppLiveVm.TeamCompositions; }
            set
            {
                AppLiveVm.TeamCompositions = value;
                RaisePropertyChanged(() => TeamCompositions);
            }
        }

        /// <summary>
        /// Built from LiveId and the video flag, e.g. LiveId 42 with video running gives
        /// "LiveHeader/42?autoPlay=True"; a LiveId of 0 or less gives an empty string.
        /// </summary>
        public string RelativeScoreboardUrl
        {
            get { return LiveId > 0 ? string.Format("LiveHeader/{0}?autoPlay={1}", LiveId, IsVideoCurrentlyRunning) : string.Empty; }
        }

        public bool IsVideoCurrentlyRunning { get; set; }

        public int LiveId { get; set; }

        /// <summary>
        /// Display model that every bound property reads from; Loading and RefreshLiveAsync replace
        /// it with what the live builder returns.
        /// </summary>
        private AppLiveVm AppLiveVm { get; set; }

        public bool ScoreboardWebviewLoaded {
            get { return _scoreboardWebviewLoaded; }
            set
            {
                _scoreboardWebviewLoaded = value;
                RaisePropertyChanged(() => ScoreboardWebviewLoaded);
            }
        }

        /// <summary>
        /// Exposes LiveId as the id used by the base class.
        /// </summary>
        protected override int Id
        {
            get { return LiveId; }
        }

        #endregion
        
        /// <summary>
        /// Resolved once from the IoC container and cached in a static field, so all instances
        /// share the same converter; the resolved service must be a JsonCreationConverter or the
        /// cast throws.
        /// </summary>
        private static JsonCreationConverter<ISelectionVm> SelectionConverter
        {
            get { return _selectionConverter ?? (_selectionConverter = (JsonCreationConverter<ISelectionVm>)Mvx.Resolve<ISelectionVmConverter>()); }
        }

        private bool _isBeingDisplayed;

        /// <summary>
        /// Once set, Loading fetches the full JSON and deserializes it here instead of asking the
        /// proxy for a ready object; nothing shown resets it.
        /// </summary>
        public void SetIsBeingDisplayed()
        {
            _isBeingDisplayed = true;
        }

        /// <summary>
        /// Fetch goes through ExecuteAsync, which passes its own argument x into the proxy call;
        /// the loading bar is shown only when asked.
        /// </summary>
        private Task<string> LoadJsonFullLiveAsync(bool showsLoadingBar)
        {
            return this.ExecuteAsync(x => _sportApiClientProxy.GetFullLiveJsonAsync(LiveId, x), false, showsLoadingBar);
        }

        #region ViewModelBase override

        /// <summary>
        /// Full load: it skips when another load is running, resolves LiveId, fetches the event by
        /// one of two paths, redirects to the root page when there is no event or it has ended, and
        /// otherwise rebuilds AppLiveVm and pushes its parts into the bound properties; the finally
        /// block always clears the loading state.
        /// </summary>
        public async override Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData) return;//loading in progress!

            OnEventDataLoadingStarted(null);
            try
            {
                // Reset first so IsLoadingSuccess reports false if the fetch throws.
                _isLoadingSuccess = false;
                IsLoadingData = true;
                // A navigation id fills LiveId only when LiveId is not already set, so a LiveId
                // restored from a bundle takes precedence.
                if (NavigationId != 0 && LiveId == 0) LiveId = NavigationId;

                if (_isBeingDisplayed)
                {
                    // The loading bar is hidden on refresh-triggered loads; the raw JSON is stored
                    // for the scoreboard interceptor.
                    _myLiveVmJsonFirstLoad = await LoadJsonFullLiveAsync(!isRefresh);

                    // An empty or null response is treated as no event, which leads to the
                    // redirect below.
                    if (string.IsNullOrEmpty(_myLiveVmJsonFirstLoad)) _liteLiveVmComents = null;
                    else
                        _liteLiveVmComents =
                                await _jsonHelper.DeserializeObjectAsync<LiveVm>(_myLiveVmJsonFirstLoad,
                                    new SerializationCustomizationSettings()
                                        .AddJsonConverter(new ScoreboardVmVoidConverter())
                                        .AddJsonConverter(SelectionConverter));
                }
                else
                {
                    _liteLiveVmComents =
                        await this.ExecuteAsync(x => _sportApiClientProxy.GetLiveAsync(LiveId, x, forceRefresh), false, !isRefresh);
                }

                // Set after the fetch succeeds, even if it returned no event.
                _isLoadingSuccess = true;

                if (_liteLiveVmComents == null) RedirectToMultiplexPage();
                else
                {
                    #region Fix null descriptions

                    // A live whose comment list is null is treated as ended.
                    _liteLiveVmComents.IsEnded = _liteLiveVmComents.IsEnded || _liteLiveVmComents.LiveComments == null;

                    // The redirect does not return from this method: the markets and view
                    // properties below are still updated from the same data.
                    if (_liteLiveVmComents.IsEnded)
                    {
                        KillTimer();
                        RedirectToMultiplexPage();
                    }

                    if (_liteLiveVmComents.LiveEvent != null && !_liteLiveVmComents.LiveEvent.Markets.IsNullOrEmpty())
                    {
                        // ToList copies the markets so later refresh merges change this list
                        // rather than the event's own collection.
                        _markets = _liteLiveVmComents.LiveEvent.Markets.ToList();
                    }
                    
                    #endregion

                    // The callbacks let the built view elements call back into this view model for
                    // "see more", reasons-to-bet toggles and category filtering.
                    AppLiveVm = _liveBuilder.MapLiveVm(_liteLiveVmComents, ApplySeeMoreOnMarket, ApplySeeMoreOnReasonsToBet, AppLiveVm,
                        ApplyFilterOnMarkets);

                    _marketTypeCategoryBuilder.SetLiveMarketTypeCategory(_translationsService, AppLiveVm.AppEventVm, ApplyFilterOnMarkets);

                    // Assigning through the setters raises the change notifications that the plain
                    // AppLiveVm replacement does not.
                    AppEventVm = AppLiveVm.AppEventVm;
                    LiveComents = AppLiveVm.LiveComents;
                    Statistics = AppLiveVm.Statistics;
                    Contestant1 = AppLiveVm.Contestant1;
                    Contestant2 = AppLiveVm.Contestant2;
                    TeamCompositions = AppLiveVm.TeamCompositions;
                }
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
        }

        #endregion

        /// <summary>
        /// Clears the loading state itself before navigating, so the view stops showing loading
        /// even before the caller's finally block runs.
        /// </summary>
        protected void RedirectToMultiplexPage()
        {
            IsLoadingData = false;
            OnEventDataLoadingDone(null);
            KillTimer();
            this.GoBackToRoot();
        }

        protected override bool IsLoadingSuccess()
        {
            return _isLoadingSuccess;
        }

        /// <summary>
        /// No ids need loading here, so it is marked done at once with a completed task.
        /// </summary>
        protected override Task LoadNavigationIds()
        {
            LoadNavigationIdsDone = true;
            return Task.FromResult(0);
        }

        #region View Visibility

        /// <summary>
        /// The old visibility is read before the base call so that the first hidden-to-visible
        /// transition can be detected.
        /// </summary>
        public override void SetIsVisible(bool isVisible)
        {
            var isVisibleBeforeNewValueIsSet = IsVisible;
            base.SetIsVisible(isVisible);

            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("LiveMatchPage");
            }

            //TheScoreboard must be loaded one time this only viewModel is visible for the first time.

            if (IsItTheFirstTimeTheScoreboardShouldBeDisplayed(isVisibleBeforeNewValueIsSet))
            {
                // The flag is cleared before loading the URL, so later visibility changes do not
                // reload the scoreboard.
                _theScoreBoardWasNeverDisplayed = false;
                LoadWebviewScoreboardUrl();
            }
        }

        #endregion

        #region Json converter

        private static JsonCreationConverter<ISelectionVm> _selectionConverter;

        private JsonCreationConverter<ISelectionVm> JsonCreationConverter
        {
            get { return _jsonCreationConverter ?? (_jsonCreationConverter = (JsonCreationConverter<ISelectionVm>)Mvx.Resolve<ISelectionVmConverter>()); }
        }

        private JsonCreationConverter<ISelectionVm> _jsonCreationConverter;
        private bool _isApplyFilterOnMarketsInProgress;

        #endregion

        #region NavigationBar Commands

        /// <summary>
        /// Sends the relative URL to the web view model and notifies bindings; while LiveId is 0
        /// the URL is empty.
        /// </summary>
        public void LoadWebviewScoreboardUrl()
        {
            LiveScoreboardViewModel.SetTargetUrl(RelativeScoreboardUrl, true);
            RaisePropertyChanged(() => LiveScoreboardViewModel);
        }

        /// <summary>
        /// Resets the scoreboard flags and stops the refresh timer before base teardown, so a later
        /// display starts from the first-time scoreboard path.
        /// </summary>
        public override void KillMe()
        {
            _theScoreBoardWasNeverDisplayed = true;
            ScoreboardWebviewLoaded = false;
            KillTimer();
            base.KillMe();
        }

        #endregion

        #region INTERNAL

        /// <summary>
        /// A refresh request is built from AppLiveVm, so it needs the live, match and sport ids
        /// that only a successful full load provides.
        /// </summary>
        private bool CurrentAppLiveVmIsOk()
        {
            if (AppLiveVm == null ||
                AppLiveVm.LiveId == 0 ||
                AppLiveVm.MatchId == 0 ||
                AppLiveVm.SportId == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Guards against re-entry: if a filter is already being applied, the code is queued and
        /// applied later, e.g. a "Goals" request arriving during "All" runs once "All" has
        /// finished.
        /// </summary>
        private void ApplyFilterOnMarkets(string marketTypeCategoryCode)
        {
            if (_isApplyFilterOnMarketsInProgress)
            {
                _marketTypeCategoryCodeToFilterQueue.Enqueue(marketTypeCategoryCode);
                return;
            }

            _isApplyFilterOnMarketsInProgress = true;
            // Stored before applying so that a refresh reapplies this code.
            _lastMarketTypeCategoryCode = marketTypeCategoryCode;

            AppLiveVm.AppEventVm.SetMarketTypeCategorySelected(marketTypeCategoryCode);
            AppLiveVm.AppEventVm.Markets.ApplyFilterOnDisplayedMarkets(marketTypeCategoryCode);
            // The flat event list is rebuilt from the markets after filtering so the sticky-group
            // list shows the new selection.
            AppEventVm.GenerateFlatEvent();
            RaiseEvent();

            EndFiltersInProgressAndDequeueNext();
        }

        public void RaiseEvent()
        {
            RaisePropertyChanged(() => AppLiveVm);
            RaisePropertyChanged(() => AppEventVm);
        }

        /// <summary>
        /// Clears the guard and then applies at most one queued code; that call ends here again, so
        /// the queue drains one code at a time until it is empty.
        /// </summary>
        private void EndFiltersInProgressAndDequeueNext()
        {
            _isApplyFilterOnMarketsInProgress = false;
            if (_marketTypeCategoryCodeToFilterQueue.Any())
            {
                var mkTypeCode = _marketTypeCategoryCodeToFilterQueue.Dequeue();
                ApplyFilterOnMarkets(mkTypeCode);
            }
        }

        /// <summary>
        /// Toggles the expanded state of one market, then rebuilds the flat list and notifies
        /// bindings.
        /// </summary>
        private void ApplySeeMoreOnMarket(int marketId)
        {
            AppLiveVm.AppEventVm.Markets.ApplySeeMoreExpandCollapseOnDisplayedMarket(marketId);
            AppEventVm.GenerateFlatEvent();
            RaiseEvent();
        }

        /// <summary>
        /// The toggle's result is copied onto the matching market header in the current flat list
        /// before the list is rebuilt.
        /// </summary>
        private void ApplySeeMoreOnReasonsToBet(int marketId)
        {
            var isReasonToBetVisible = AppLiveVm.AppEventVm.Markets.ApplyExpandCollapseOnDisplayedReasonsToBet(marketId);

            var tst = AppLiveVm.AppEventVm.FlatEvent.FirstOrDefault(fe => fe is AppFlatMarketHeaderVm && ((AppFlatMarketHeaderVm)fe).MarketId == marketId) as AppFlatMarketHeaderVm;
            if (tst != null) tst.IsReasonToBetVisible = isReasonToBetVisible;

            AppEventVm.GenerateFlatEvent();
            RaiseEvent();
        }

        #endregion

        #region Webview

        /// <summary>
        /// True only on a hidden-to-visible change while the scoreboard has not yet been shown.
        /// </summary>
        private bool IsItTheFirstTimeTheScoreboardShouldBeDisplayed(bool previousVisibleValue)
        {
            return previousVisibleValue == false && IsVisible && _theScoreBoardWasNeverDisplayed;
        }

        #endregion

        /// <summary>
        /// Finds a selection in three places in turn: the full-load event, the new markets from the
        /// last refresh, then the accumulated market list; it then overlays the last refresh's
        /// updated selections for that market. Errors are handled and the result found so far is
        /// returned, which may be null.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            IAppSelectionBettingSlipVm appSelectionBettingSlipVm = null;

            try
            {
                // Without a full-load event there is nothing to map against.
                if (_liteLiveVmComents?.LiveEvent == null) return null;

                appSelectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _liteLiveVmComents.LiveEvent);

                if (appSelectionBettingSlipVm == null && _myLiveVmRefreshed?.NewMarketVms != null)
                {
                    appSelectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _myLiveVmRefreshed.NewMarketVms, _liteLiveVmComents.LiveEvent);
                }

                if (appSelectionBettingSlipVm == null && _markets != null)
                {
                    appSelectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _markets, _liteLiveVmComents.LiveEvent);
                }

                // A market id of 0 has no entry to look up in the updated-markets dictionary.
                if (
                    appSelectionBettingSlipVm != null &&
                    appSelectionBettingSlipVm.MarketId != 0 &&
                    _myLiveVmRefreshed?.UpdatedMarketsVm != null
                    )
                {
                    LiveElementsUpdated selectionsVm;
                    if (_myLiveVmRefreshed.UpdatedMarketsVm.TryGetValue(appSelectionBettingSlipVm.MarketId, out selectionsVm))
                    {
                        _selectionBettingSlipBuilder.UpdateLiveSelection(appSelectionBettingSlipVm, selectionsVm);
                    }
                }

            }
            catch (Exception e)
            {
                ErrorHandler.Handle(e);
            }

            return appSelectionBettingSlipVm;
        }
        #region App State

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
            // LiveId is stored as a string so ReloadFromBundle can restore the page.
            bundle.Data["LiveId"] = LiveId.ToString();
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            // Int32.Parse throws if the stored value is not a number; a missing key throws when it
            // is read.
            LiveId = Int32.Parse(state.Data["LiveId"]);
        }
        #endregion
        #region App Interceptors



        /// <summary>
        /// Maps request keys from the scoreboard web view to functions that produce the JSON to
        /// answer with.
        /// </summary>
        public Dictionary<string, Func<Task<string>>> InterceptMatchers { get; set; }

        private void InitWebviewInterceptors()
        {
            InterceptMatchers = new Dictionary<string, Func<Task<string>>>()
            {
                { "refreshscoreboard", GetRefreshLiveJsonAsync },
                { "onlyscoreboard", GetFullLiveJsonAsync }

            };

        }

        /// <summary>
        /// Returns the cached full-load JSON and fetches it once, without a loading bar, when the
        /// cache is empty; it returns null when the fetch fails or gives nothing.
        /// </summary>
        public async Task<string> GetFullLiveJsonAsync()
        {
            try
            {
                if (String.IsNullOrEmpty(_myLiveVmJsonFirstLoad))
                {
                    _myLiveVmJsonFirstLoad = await LoadJsonFullLiveAsync(false);
                }
                if (!String.IsNullOrEmpty(_myLiveVmJsonFirstLoad))
                {
                    return _myLiveVmJsonFirstLoad;
                }
            }
            catch (Exception e) 
            {
                this.ErrorHandler.Handle(e);
            }
            return null;
        }
        

        /// <summary>
        /// Returns the latest refresh JSON, fetching it only when none is cached; RefreshLiveAsync
        /// overwrites the cache, so this returns the latest refresh.
        /// </summary>
        public async Task<string> GetRefreshLiveJsonAsync()
        {
            try
            {
                if (String.IsNullOrEmpty(_myLiveVmJsonRefreshed))
                {
                    _myLiveVmJsonRefreshed = await LoadJsonLiveAsync();
                }
                if (!String.IsNullOrEmpty(_myLiveVmJsonRefreshed))
                {
                    return _myLiveVmJsonRefreshed;
                }
            }
            catch (Exception e) 
            {
                this.ErrorHandler.Handle(e);
            }
            return null;
        }

        #endregion 

        /// <summary>
        /// Refreshes only when the network is connected; otherwise the helper handles the offline
        /// case.
        /// </summary>
        public override async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            if(this.IsNetworkConnectedIfNotthenDisplay())
                await this.RefreshLiveAsync(forceRefresh, showsLoadingBar);
        }
        
        public override int RefreshDelayInMilliSeconds
        {
            // The timer delay comes from the loaded live; it is 0 when AppLiveVm or its delay is
            // null.
            get { return AppLiveVm?.RefreshDelay ?? 0; }
        }

        private async Task<string> LoadJsonLiveAsync(bool showsLoadingBar = false)
        {
            // The refresh request is built from the current AppLiveVm, which carries the state the
            // delta is taken against.
            return await this.ExecuteAsync(x => _sportApiClientProxy.GetRefreshLiveJsonAsync(AppLiveVm, x), false, showsLoadingBar);
        }

        /// <summary>
        /// Periodic refresh: it needs a valid prior full load and no load in progress, fetches and
        /// deserializes the delta, merges it into the market list, rebuilds AppLiveVm, and
        /// reapplies the category filter.
        /// </summary>
        public async Task RefreshLiveAsync(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            if (!CurrentAppLiveVmIsOk()) return;
            if (IsLoadingData) return;//loading in progress!

                OnEventDataLoadingStarted(null);
                try
                {
                    IsLoadingData = true;

                        _myLiveVmJsonRefreshed = await LoadJsonLiveAsync(showsLoadingBar);
                        // An empty response clears the stored delta, which leads to the redirect
                        // below.
                        if (string.IsNullOrEmpty(_myLiveVmJsonRefreshed)) { _myLiveVmRefreshed = null; }
                        else
                            _myLiveVmRefreshed =
                                _jsonHelper.DeserializeObject<LiteLiveUpdateVmComents>(_myLiveVmJsonRefreshed,
                                                                    new SerializationCustomizationSettings()
                                                                    .AddJsonConverter(JsonCreationConverter));

                    
                    if (_myLiveVmRefreshed == null) RedirectToMultiplexPage();
                    else
                    {

                        #region fix null descriptions
                        
                        // As in Loading, a null comment list marks the live as ended, and
                        // execution continues after the redirect.
                        _myLiveVmRefreshed.IsEnded = _myLiveVmRefreshed.IsEnded || _myLiveVmRefreshed.LiveComments == null;

                        if (_myLiveVmRefreshed.IsEnded)
                        {
                            KillTimer();
                            RedirectToMultiplexPage();
                        }

                        if (_myLiveVmRefreshed != null)
                        {
                            if (_myLiveVmRefreshed.NewMarketVms != null && _myLiveVmRefreshed.NewMarketVms.Any())
                                _markets.AddRange(_myLiveVmRefreshed.NewMarketVms);

                            if (_myLiveVmRefreshed.UpdatedMarketsVm != null && _myLiveVmRefreshed.UpdatedMarketsVm.Any())
                            {
                                foreach (var liveElementsUpdated in _myLiveVmRefreshed.UpdatedMarketsVm)
                                {
                                    // Updated selections replace the whole selection list of the
                                    // market with the same id; updates for unknown ids are
                                    // skipped.
                                    var marketToUpdate = _markets.FirstOrDefault(m => m.Id == liveElementsUpdated.Key);
                                    if (marketToUpdate != null)
                                    {
                                        marketToUpdate.Selections = liveElementsUpdated.Value.ListSelection;
                                    }
                                }
                            }
                        }
                        #endregion


                        // The builder merges the delta into the existing AppLiveVm instead of
                        // building a new one from scratch.
                        AppLiveVm = _liveBuilder.LiveVmRefreshed(AppLiveVm, _myLiveVmRefreshed, ApplySeeMoreOnMarket, ApplySeeMoreOnReasonsToBet);
                        
                        _marketTypeCategoryBuilder.SetLiveMarketTypeCategory(_translationsService, AppLiveVm.AppEventVm, ApplyFilterOnMarkets);

                        // Falls back to "All" when no category has been chosen yet, e.g. on the
                        // first refresh after the load.
                        ApplyFilterOnMarkets(!string.IsNullOrEmpty(_lastMarketTypeCategoryCode)
                            ? _lastMarketTypeCategoryCode
                            : "All");

                        // Contestants and team compositions are not reassigned on refresh; only
                        // the event, comments and statistics are.
                        AppEventVm = AppLiveVm.AppEventVm;
                        LiveComents = AppLiveVm.LiveComents;
                        Statistics = AppLiveVm.Statistics;
                    }
                }
                finally
                {
                    IsLoadingData = false;
                    OnEventDataLoadingDone(null);
                }
            
        }

        #region Scoreboard
        public string ScoreboardCollapsedLabel
        {
            get { return SportMobileTranslationKeys.LiveScoreboardCollapsedLabel.Translate(); }
        }
        #endregion

        public string AutomationTestTag
        {
            // The tag combines the page name with LiveId, e.g. "LivePage.42"; the setter ignores
            // its value.
            get { return "LivePage." + LiveId;}
            set {}
        }
    }
}
