/*
 * Builds the sports home screen from three feeds (home box markets, live events and a carousel),
 * all fetched in one batch request and merged into the flat sticky group list from the base class.
 * Loading sends the batch and then hands one loader per feed to the async helper's
 * WhenAllWithTimeoutAsync. Each loader reads its own slice of the response and falls back to a
 * direct API call. If that also yields nothing, it falls back to the snapshot that Refresh saved
 * in the matching _old field. RefreshView then rebuilds the groups with lives first and sets
 * carousel visibility. The raw API models are kept so GetSelectionBettingSlipVm can find a
 * selection by id, and messenger subscriptions follow the view's visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Builders;
using static Sport.Apps.Core.Delegates.Delegate;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Live;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;
using Sport.WebApi.Model;
using Apps.Core.Infrastructure.Mvvm;

namespace Sport.Apps.Core.ViewModels
{
	public class SportHomeViewModel : SportBaseWithFlatStickyGroupsViewModel
	{

		#region Fields

		private readonly ILiveEventBuilder _liveEventBuilder;
		private readonly IHomeCarouselBuilder _carouselBuilder;
		private readonly IHomeBoxesBetBuilder _homeBoxesBetBuilder;
		private readonly ISportBatchRequestApiClient _sportBatchRequestApiClient;
		private readonly IPartnerBannerService _partnerBannerService;
		private readonly ISelectionBettingSlipBuilder _selectionBettingSlipBuilder;
        private readonly ISportApiClientProxy _sportApiClientProxy;
	    private readonly IAsyncHelper _asyncHelper;

		/// <summary>
		/// Each _old field holds the value Refresh copied from its live counterpart. A loader uses
		/// it when both the batch slice and the direct call return null, so a failed refresh keeps
		/// showing the previous content.
		/// </summary>
		private List<AppStickyGroup<AppStickyHeader, AppFlatLine>> _homeBoxes;
        private List<AppStickyGroup<AppStickyHeader, AppFlatLine>> _oldHomeBoxes;
		/// <summary>
		/// Raw API models kept next to the mapped view models, because GetSelectionBettingSlipVm
		/// searches the API shapes, not the mapped lines.
		/// </summary>
		private List<LiveResumeVm> _apiLiveResumeVmList;
        private List<LiveResumeVm> _oldApiLiveResumeVmList;
		private AppLivesVm _lives;
        private AppLivesVm _oldLives;
        private HomeBoxesMarketsVm _apiHomeBoxesMarketsVm;
        private HomeBoxesMarketsVm _oldApiHomeBoxesMarketsVm;
        private CarouselVm _carouselVm;
		private MvxSubscriptionToken _betNowToken;
        private MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;

		private int _slideDuration;
		private bool _isCarouselVisible;
		private bool _isCarouselIndicatorVisible;
        private ObservableCollection<AppFlatLine> _oldFlatCarouselLines;
		private ObservableCollection<AppFlatLine> _flatCarouselLines;
		private string _partnerBanner;

		/// <summary>
		/// Reset at the start of every Loading and set by the lives and home box loaders;
		/// IsLoadingSuccess needs both set.
		/// </summary>
		private bool _homeBoxesLoaded = false;
		private bool _livesLoaded = false;

		/// <summary>
		/// The same array is passed to CreateSimpleBatchRequest and used with GetPosition in every
		/// loader, so the request and each loader's lookup into the response stay in step.
		/// </summary>
		private static readonly SportRequestIds[] HttpGetRequestIds = new[] { SportRequestIds.HomeBoxesMarkets, SportRequestIds.HomeLives, SportRequestIds.HomeCarousel };

		#endregion
		
		#region Ctor

		public SportHomeViewModel (ILiveEventBuilder liveEventBuilder, IHomeBoxesBetBuilder homeBoxesBetBuilder, IHomeCarouselBuilder carouselBuilder,
            ISportBatchRequestApiClient sportBatchRequestApiClient, IPartnerBannerService partnerBannerService,
            Infrastructure.ISportUserContext sportUserContext, ISelectionBettingSlipBuilder selectionBettingSlipBuilder,
            ISportApiClientProxy sportApiClientProxy, IAsyncHelper asyncHelper)
            : base(sportUserContext)
        {
			_liveEventBuilder = liveEventBuilder;
			_carouselBuilder = carouselBuilder;
			_homeBoxesBetBuilder = homeBoxesBetBuilder;
            _sportBatchRequestApiClient = sportBatchRequestApiClient;
		    _partnerBannerService = partnerBannerService;
		    _selectionBettingSlipBuilder = selectionBettingSlipBuilder;
		    _sportApiClientProxy = sportApiClientProxy;
		    _asyncHelper = asyncHelper;
		}

		#endregion

		#region Properties

		public int SlideDuration
		{
			get { return _slideDuration; }
			set
			{
				SetProperty(ref _slideDuration, value);
			}
		}

		public bool IsCarouselVisible
		{
			get { return _isCarouselVisible; }
			set
			{
				SetProperty(ref _isCarouselVisible, value);
			}
		}

		public bool IsCarouselIndicatorVisible
		{
			get { return _isCarouselIndicatorVisible; }
			set
			{
				SetProperty(ref _isCarouselIndicatorVisible, value);
			}
		}

		/// <summary>
		/// The setter raises PropertyChanged on every assignment, even when the same collection is
		/// assigned again.
		/// </summary>
		public ObservableCollection<AppFlatLine> FlatCarouselLines
		{
			get { return _flatCarouselLines; }
			private set
			{	
				_flatCarouselLines = value;
				RaisePropertyChanged(() => FlatCarouselLines);
			}
		}

		public string PartnerBanner
		{
			get { return _partnerBanner; }
			set
			{
				SetProperty(ref _partnerBanner, value);
			}
		}

		#endregion

		#region Override

        /// <summary>
        /// Returns at once while a load is running. The finally block clears the flag and raises
        /// the done event even if a step throws, so a failed load does not block the next one.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData) return;
            OnEventDataLoadingStarted(null);
            try
            {
                IsLoadingData = true;
                _homeBoxesLoaded = false;
                _livesLoaded = false;
                // The temporary groups are cleared before RefreshView adds to them; without this,
                // every reload would append duplicate groups.
                ClearTmpFlatStickyGroups();

                // A loading bar is shown only for a non-refresh load while the screen is visible.
                var shouldDisplayLoadingBar = showsLoadingBar && !isRefresh && IsVisible;

                var batchRequest = _sportBatchRequestApiClient.CreateSimpleBatchRequest(HttpGetRequestIds);
                var response = await ExecuteAsync(ct => _sportBatchRequestApiClient.SendAsync(batchRequest, ct, forceRefresh), false, shouldDisplayLoadingBar);
                // If the batch call yields no response, no loader runs and both loaded flags stay
                // false. RefreshView still rebuilds from the previous _homeBoxes, _lives and
                // carousel lines.
                if (response != null)
                {
                    // Each loader is wrapped in ExecuteSafelyAsync, so an exception in one is
                    // reported through ErrorHandler instead of faulting the combined wait.
                    await _asyncHelper.WhenAllWithTimeoutAsync(new[] {
                        ExecuteSafelyAsync(() => LoadLivesAsync(response, forceRefresh, shouldDisplayLoadingBar)),
                        ExecuteSafelyAsync(() => LoadHomeBoxesAsync(response, forceRefresh, shouldDisplayLoadingBar)),
                        ExecuteSafelyAsync(() => LoadCarouselAsync(response, forceRefresh))
                    });
                }

                // The partner banner is fetched after the feeds, whether or not the batch call
                // returned anything.
                await GetPartnerBanner();
                
                RefreshView();
                // Reached only when no step threw; SetIsVisible(false) clears it again.
                IsFirstLoadingDataDone = true;
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
        }

        public async Task GetPartnerBanner()
        {
            var s = await ExecuteAsync(ct => _partnerBannerService.HomeAsync(ct), false, false);
            // A null service result becomes an empty string, so bindings never see null.
            PartnerBanner = s ?? string.Empty;
        }

        /// <summary>
        /// Reports any exception to ErrorHandler and swallows it, so the returned task always
        /// completes successfully.
        /// </summary>
        private async Task ExecuteSafelyAsync(Func<Task> asyncCall)
        {
            try
            {
                await asyncCall();
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Home boxes are appended first and the lives group is then inserted at index 0. For
        /// example, boxes [A, B] plus lives L give [L, A, B].
        /// </summary>
        private void RefreshView()
        {
            //Stick Heading
            if (_homeBoxes != null)
            {
                foreach (var rows in _homeBoxes)
                {
                    TmpFlatStickyGroups.Add(rows);
                }
            }

            if (_lives != null && _lives.FlatStickyGroupLiveEvents != null)
            {
                TmpFlatStickyGroups.Insert(0, _lives.FlatStickyGroupLiveEvents);
            }

            if (FlatCarouselLines != null && FlatCarouselLines.Count > 0)
            {
                IsCarouselVisible = true;
                // The indicator is hidden for a single slide; with 3 slides it is shown.
                IsCarouselIndicatorVisible = !(FlatCarouselLines.Count == 1);
            }
            else
            {
                IsCarouselVisible = false;
            }

            SynchronizeGroups();
        }

        private async Task LoadLivesAsync(BatchRequestResponse batchResponse, bool forceRefresh, bool shouldDisplayLoadingBar)
        {
            // Captures the current live events before _lives is replaced, so the new view model
            // can receive them as OldLiveEvents.
            var oldLiveEvents = _lives == null ? new List<AppLiveLiteVm>() : (_lives.LiveEvents ?? new List<AppLiveLiteVm>());
            IEnumerable<LiveResumeVm> apiLives = null;

            try
            {
                if (batchResponse != null)
                {
                    // A failure to read or deserialize the slice is only reported, leaving
                    // apiLives null so the direct call below is tried.
                    apiLives = await batchResponse.ReadContentAndDeserializeResponseAsync<List<LiveResumeVm>>(HttpGetRequestIds.GetPosition(SportRequestIds.HomeLives));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }

            if (apiLives == null)
            {
                apiLives = await ExecuteAsync(ct => _sportApiClientProxy.GetHomeLivesAsync(ct, forceRefresh), false, shouldDisplayLoadingBar);
            }

            // Three-step fallback: batch slice, then direct API call, then the snapshot taken by
            // Refresh (null if Refresh never ran).
            _apiLiveResumeVmList = apiLives != null ? apiLives.ToList() : _oldApiLiveResumeVmList;
            // Set even when both fetches returned nothing and the old snapshot is reused.
            _livesLoaded = true;
            _lives = apiLives != null ? _liveEventBuilder.MapApiEventsToAppLivesVmAsync(apiLives, true) : _oldLives;
            if (_lives != null)
                _lives.OldLiveEvents = oldLiveEvents;
        }

        private async Task LoadHomeBoxesAsync(BatchRequestResponse batchResponse, bool forceRefresh, bool shouldDisplayLoadingBar)
        {
            HomeBoxesMarketsVm homeBoxes = null;

            try
            {
                if (batchResponse != null)
                {
                    homeBoxes = await batchResponse.ReadContentAndDeserializeResponseAsync<HomeBoxesMarketsVm>(HttpGetRequestIds.GetPosition(SportRequestIds.HomeBoxesMarkets));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }

            if (homeBoxes == null)
            {
                homeBoxes = await ExecuteAsync(ct => _sportApiClientProxy.GetHomeBoxesAsync(ct, forceRefresh), false, shouldDisplayLoadingBar);
            }

            _apiHomeBoxesMarketsVm = homeBoxes ?? _oldApiHomeBoxesMarketsVm;

            _homeBoxesLoaded = true;
            _homeBoxes = homeBoxes != null ? _homeBoxesBetBuilder.MapHomeBoxesMarketsVm(homeBoxes) : _oldHomeBoxes;
        }

        /// <summary>
        /// Unlike the other two loaders, reading the slice here is not wrapped in a try block, so a
        /// deserialization exception ends this loader and is handled by ExecuteSafelyAsync.
        /// </summary>
        private async Task LoadCarouselAsync(BatchRequestResponse batchResponse, bool forceRefresh)
        {
            CarouselVm carouselVm = null;

            if (batchResponse == null)
            {
                return;
            }

            carouselVm = await batchResponse.ReadContentAndDeserializeResponseAsync<CarouselVm>(HttpGetRequestIds.GetPosition(SportRequestIds.HomeCarousel));

            if (carouselVm == null)
            {
                // This fallback always passes true for the loading bar, unlike the other loaders.
                carouselVm = await ExecuteAsync(ct => _sportApiClientProxy.GetHomeCarouselAsync(ct, forceRefresh), false, true);
            }

            // _carouselVm keeps the last successfully loaded carousel. A null result therefore
            // re-maps the previous carousel, and _oldFlatCarouselLines is used only when no
            // carousel has ever loaded.
            if (carouselVm != null)
            {
                _carouselVm = carouselVm;
            }

            if (_carouselVm == null)
            {
                FlatCarouselLines = _oldFlatCarouselLines;
            }
            else
            {
                SlideDuration = _carouselVm.SlideDuration;
                FlatCarouselLines = _carouselBuilder.MapHomeCarousel(_carouselVm, NavigateToLive, NavigateToPreLive, NavigateToCompetition);
            }
        }

        /// <summary>
        /// Success depends only on lives and home boxes; a missing carousel does not make the load
        /// fail.
        /// </summary>
        protected override bool IsLoadingSuccess()
        {
            return _livesLoaded && _homeBoxesLoaded;
        }
        
		public void NavigateToLives()
		{
			ShowViewModel<SportLivesViewModel>();
		}

		public void NavigateToCalendar()
		{
			ShowViewModel<SportCalendarViewModel>();
		}
        
        /// <summary>
        /// Searches in a fixed order and the first match wins: live events, then last-minute,
        /// popular and favorite markets, then carousel articles. Returns null when no source
        /// contains the id.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            IAppSelectionBettingSlipVm selectionBettingSlipVm = null;

            if (_apiLiveResumeVmList != null)
            {
                selectionBettingSlipVm = _selectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, _apiLiveResumeVmList.Select(x => x.LiveEvent));
            }
            if (selectionBettingSlipVm == null && _apiHomeBoxesMarketsVm != null)
            {
                if (_apiHomeBoxesMarketsVm.LastMinutesMarkets != null)
                    selectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _apiHomeBoxesMarketsVm.LastMinutesMarkets);
                if (selectionBettingSlipVm == null && _apiHomeBoxesMarketsVm.PopularMarkets != null)
                    selectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _apiHomeBoxesMarketsVm.PopularMarkets);
                if (selectionBettingSlipVm == null && _apiHomeBoxesMarketsVm.FavoritesMarkets != null)
                    selectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _apiHomeBoxesMarketsVm.FavoritesMarkets);
            }
            if (selectionBettingSlipVm == null && _carouselVm != null && _carouselVm.Articles != null && _carouselVm.Articles.Any())
            {
                selectionBettingSlipVm = _selectionBettingSlipBuilder.MapSelectionApi(selectionId, _carouselVm.Articles);
            }

            return selectionBettingSlipVm;
        }

        /// <summary>
        /// Showing the screen pushes the "Homepage" screen name and subscribes to messages. Hiding
        /// it unsubscribes and clears IsFirstLoadingDataDone.
        /// </summary>
        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);
            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("Homepage");
                SubscribeToMessages();
            }
            else
            {
                IsFirstLoadingDataDone = false;
                UnsubscribeToMessages();
            }
        }

        private void SubscribeToMessages()
        {
            // The null checks on the tokens prevent a second subscription when the screen is shown
            // repeatedly. User context changes are delivered on the main thread.
            if (_sportUserContextChangedSubscriptionToken == null) _sportUserContextChangedSubscriptionToken = Messenger.AsyncSubscribeOnMainThread<SportUserContextChanged>(Handle);
            if (_betNowToken == null) _betNowToken = Messenger.AsyncSubscribe<BetNowClickMessage>(OnBetNowClicked);
        }

        /// <summary>
        /// Each token is unsubscribed, disposed and nulled, so a later SubscribeToMessages creates
        /// a fresh subscription.
        /// </summary>
        private void UnsubscribeToMessages()
        {
            if (_sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                _sportUserContextChangedSubscriptionToken.DisposeIfDisposable();
                _sportUserContextChangedSubscriptionToken = null;
            }
            if (_betNowToken != null)
            {
                Messenger.Unsubscribe<BetNowClickMessage>(_betNowToken);
                _betNowToken.DisposeIfDisposable();
                _betNowToken = null;
            }
        }

        private async Task OnBetNowClicked(BetNowClickMessage message)
        {
            // Ignores clicks that arrive while the screen is hidden; IsLive chooses between live
            // and pre-live navigation.
            if (!IsVisible) return;
            if (message.IsLive)
                await NavigateToLive(message.NavigationId);
            else
                await NavigateToPreLive(message.NavigationId);
        }

        /// <summary>
        /// Login and favorite changes force a full reload and then announce the page again. Logout
        /// only removes the favorites group locally, with no network call.
        /// </summary>
        private async Task Handle(SportUserContextChanged evt)
        {
            switch (evt.ActionType)
            {
                case SportUserContextChangedActionType.LoggedIn:
                case SportUserContextChangedActionType.FavoritesChanged:
                    await Refresh(true);
                    Messenger.Publish(new UniversePageDisplayedMessage(this));
                    break;

                case SportUserContextChangedActionType.LoggedOut:
                    var favHeader = TmpFlatStickyGroups.FirstOrDefault(fg => fg.Key.HeaderIdSportType == FlatHeaderIdSport.Favorites);
                    if (favHeader != null)
                    {
                        TmpFlatStickyGroups.Remove(favHeader);
                        SynchronizeGroups();
                    }
                    break;
            }
        }

        /// <summary>
        /// When the network is available, current results are copied to the _old fields before the
        /// base refresh, so the loaders can fall back to them. When offline, nothing is changed
        /// here.
        /// </summary>
        public override async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            if (this.IsNetworkConnectedIfNotthenDisplay())
            {
                _oldHomeBoxes = _homeBoxes;
                _homeBoxesLoaded = false;

                _oldLives = _lives;
                _livesLoaded = false;

                // Only the carousel lines are snapshotted; the raw carousel model stays in
                // _carouselVm across loads.
                _oldFlatCarouselLines = _flatCarouselLines;

                _oldApiHomeBoxesMarketsVm = _apiHomeBoxesMarketsVm;
                _oldApiLiveResumeVmList = _apiLiveResumeVmList;

                await base.Refresh(forceRefresh, showsLoadingBar);
            }
        }

		#endregion

        /// <summary>
        /// Removes the user context subscription if one exists before the base teardown runs.
        /// </summary>
        public override void KillMe()
        {
            if (Messenger != null && _sportUserContextChangedSubscriptionToken != null) Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
            base.KillMe();
        }
    }
}
