/*
 * Hosts the main sports screen: a tab pager of sport sections, a header, a side-menu drawer and a
 * small betting slip, driven by MvvmCross messages. OnCreate resolves services, subscribes to
 * messages and calls InitActivity, which rebuilds the drawer, the tab list and the pager; login,
 * logout, settings and translation messages call InitActivity or StartViewPager again. The list
 * _fragments and the map _displayPositionByViewModelType are rebuilt together, so a tab's list
 * index and its mapped position stay the same. Show uses that map to switch tabs, and badge
 * messages update entries in _fragments and then redraw the tab strip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using AppAndroid.Core;
using AppAndroid.Core.Helpers;
using com.refractored;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Global.AppAndroid.Core.Views;
using Global.AppAndroid.Core.Views.SideMenu;
using global::Apps.Core.Infrastructure.Navigation;
using global::Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Language;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.Infrastructure;
using Global.Core.ViewModels;
using Global.Core.ViewModels.SideMenu;
using Sport.Apps.Core.Infrastructure;
using Sport.AppAndroid.Core.Controls;
using Sport.AppAndroid.Core.Views;
using Sport.Apps.Core.Vm;
using Android.Support.V4.View;
using Android.Views;
using Sport.AppAndroid.Core.Adapters;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using RealityCheckViewModel = Sport.Apps.Core.ViewModels.RealityCheckViewModel;
using Android;

namespace Sport.AppAndroid.Core
{
    /// <summary>
    /// Home activity for SportMainViewModel, locked to portrait; subscriptions are created in
    /// OnCreate and OnResume and released in OnPause and OnDestroy.
    /// </summary>
    [MvxViewFor(typeof(SportMainViewModel))]
    [Activity(Label = "@string/app_name", Icon = "@drawable/app_icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SportMainActivity : LifecycleSportActivity
    {
        /// <summary>
        /// Set in OnDestroy and returned by the IsDestroyed override, so CloseDrawer stops working
        /// once teardown has begun.
        /// </summary>
        private bool _internalIsDestroyed;

        private DrawerLayout _drawerLayout;

        /// <summary>
        /// Maps a tab's view model type to its pager index; it is cleared and refilled whenever the
        /// tab list is rebuilt.
        /// </summary>
        private readonly Dictionary<Type, int> _displayPositionByViewModelType = new Dictionary<Type, int>();
        /// <summary>
        /// The legal restriction check runs on the first OnCreate only, because this flag is then
        /// cleared.
        /// </summary>
        private bool _isRestrictionCheckNeeded = true;
        /// <summary>
        /// False until the first non-chrome fragment goes through OnFragmentChanging; that fragment
        /// gets no back-stack entry.
        /// </summary>
        private bool _hasFirstView;

        private PagerSlidingTabStrip _tabs;
        private ViewPagerWithToggleSwipe _viewPager;
        private SportFragmentPagerAdapter _adapter;
        private MvxSubscriptionToken _closeSideMenuToken;
        private MvxSubscriptionToken _hamburgerMenuToken;
        private MvxSubscriptionToken _livesCountUpdated;
        private MvxSubscriptionToken _cashOutCountUpdated;
        private MvxSubscriptionToken _tkSportUserContextChanged;
        /// <summary>
        /// Replaced on every InitActivity, and the old listener is cleaned up first.
        /// </summary>
        private MyPageChangeListener _pageChangeListener;
        private MvxSubscriptionToken _bettingSlipVisibilityChanged;
        private MvxSubscriptionToken _tkTranslationReady;
        private MvxSubscriptionToken _swipeActivationMessageToken;

        private ISportDataRepository _sportDataRepository;
        private IMvxViewModelLocator _viewModelLocator;
        private ITranslationService _translationService;
        private ISportUserContext _sportUserContext;
        
        /// <summary>
        /// Set by InitViewPager; TranslationsReady restarts the pager only after this, because
        /// _fragments is built there.
        /// </summary>
        private bool _hasBeenInitialized;
        /// <summary>
        /// Snapshots taken in InitViewPager; they decide which optional tabs exist until the next
        /// rebuild.
        /// </summary>
        private bool _isGridsAvailable;
        private bool _isCashoutEnabled;

        /// <summary>
        /// Language used for the last pager build, compared in TranslationsReady to decide whether
        /// view models should show a loading bar.
        /// </summary>
        private LanguageModel _currentLanguage;

        public SportMainActivity()
        {
            IsHomeActivity = true;
        }

        public new SportMainViewModel ViewModel
        {
            get { return (SportMainViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Updates the live tab's badge. The tab is found by a substring of its fragment type name,
        /// so nothing happens while the list is unbuilt or the tab is absent.
        /// </summary>
        private void LivesCountUpdated(LivesCountUpdatedMessage livesCountUpdatedMessage)
        {
            if (_fragments == null) return;
            var sportFragmentInfo = _fragments.FirstOrDefault(x => x.FragmentType.Contains("SportLivesFragment"));
            if (sportFragmentInfo == null) return;
            sportFragmentInfo.BadgeCount = livesCountUpdatedMessage.LivesCount;
            // The tab strip is redrawn only once a pager adapter exists; before that the new count
            // is still stored and shows when the pager starts.
            if (_adapter != null && _viewPager.Adapter != null)
            {
                UiHelper.RunOnUiThreadFromActivity(this, () => { _tabs.NotifyDataSetChanged(); });
            }
        }
        
        private void CashOutCountUpdated(CashOutCountUpdatedMessage cashOutCountUpdatedMessage)
        {
            UpdateCashoutBadgeCount(cashOutCountUpdatedMessage.CashOutCount);
        }

        /// <summary>
        /// Reads the cash-out count from the user context; an unauthenticated user always gets 0,
        /// which clears the badge.
        /// </summary>
        private void CashoutViewModelUpdated()
        {
            var cashOutCount = _sportUserContext.Authenticated
                ? _sportUserContext.NumberOfBetsEligibleForCashout
                : 0;

            UpdateCashoutBadgeCount(cashOutCount);
        }

        /// <summary>
        /// Returns early when the user context reports cash-out off or when no cash-out tab is in
        /// the current list. Otherwise it stores the count and redraws the strip on the UI thread.
        /// </summary>
        private void UpdateCashoutBadgeCount(int cashOutCount)
        {
            if (_sportUserContext.IsCashoutEnabled == false) return;
            if (_fragments == null) return;
            var sportFragmentInfo = _fragments.FirstOrDefault(x => x.FragmentType.Contains("SportCashoutFragment"));
            if (sportFragmentInfo == null) return;
            sportFragmentInfo.BadgeCount = cashOutCount;
            if ((this._adapter != null) && (_viewPager.Adapter != null))
            {
                UiHelper.RunOnUiThreadFromActivity(this, () => { _tabs.NotifyDataSetChanged(); });
            }
        }

        private void HandleSportUserContextChanged(SportUserContextChanged message)
        {
            // A logout caused by a language change does not rebuild here; any other logout
            // rebuilds the tabs without touching the betting slip.
            if (!message.IsTriggeredByLanguageChange && message.ActionType == SportUserContextChangedActionType.LoggedOut)
            {
                InitActivity(initBettingSlip: false);
            }
            // A login rebuilds with languageChanged set, so every SportBaseViewModel tab shows a
            // loading bar while its data reloads.
            if (message.ActionType == SportUserContextChangedActionType.LoggedIn)
            {
                InitActivity(initBettingSlip: false, languageChanged: true);
            }
            // The settings turned the cash-out or grids tab on or off.
            if (message.ActionType == SportUserContextChangedActionType.DisplayedTabsChanged)
            {
                InitActivity(initBettingSlip: false);
            }
            // _isCashoutEnabled is checked after any rebuild above, so it reflects settings that
            // InitViewPager has just re-read.
            if (_isCashoutEnabled)
            {
                if (message.ActionType == SportUserContextChangedActionType.None ||
                    message.ActionType == SportUserContextChangedActionType.DisplayedTabsChanged)
                {
                    CashoutViewModelUpdated();
                }
            }
        }

        /// <summary>
        /// Only the header and side-menu view models have fixed containers here. A null view model
        /// throws ArgumentNullException and any other type throws ArgumentException.
        /// </summary>
        protected override int GetFragmentContainerId(IMvxViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            var type = viewModel.GetType();
            if (type == typeof(HeaderViewModel))
                return Resource.Id.sport_header_container;
            if (type == typeof(SideMenuViewModel))
                return Resource.Id.sport_main_menu_container;

            throw new ArgumentException(string.Format("Cannot find a container for {0}", type.FullName));
        }
        
        /// <summary>
        /// A view model that owns a tab switches the pager to it: for example
        /// SportCalendarViewModel at position 3 scrolls the strip indicator and smoothly pages to
        /// index 3, and true is returned.
        /// </summary>
        public override bool Show(MvxViewModelRequest request, Bundle bundle)
        {
            var position = GetDisplayPosition(request.ViewModelType);
            if (position != -1)
            {
                _tabs.OnPageScrolled(position, 0, 0);
                _viewPager.SetCurrentItem(position, true);
                return true;
            }
            // Otherwise the header, side-menu and global containers are tried in order; the chain
            // moves on while an attempt yields null, and ends in false.
            return this.Show<HeaderViewModel>(request, bundle, Resource.Id.sport_header_container) ?? this.Show<SideMenuViewModel>(request, bundle, Resource.Id.sport_main_menu_container) ?? Show(request, bundle, Global.AppAndroid.Core.Resource.Id.global_container, true) ?? false;        
        }
        
        /// <summary>
        /// Returns -1 for any type that has no tab in the current list, including cash-out or grids
        /// when they are disabled.
        /// </summary>
        private int GetDisplayPosition(Type viewModelType)
        {
            int position;
            if (_displayPositionByViewModelType.TryGetValue(viewModelType, out position))
            {
                return position;
            }
            return -1;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Services are resolved before InitActivity because InitViewPager reads the user
            // context, repository, locator and translation service.
            _sportDataRepository = Mvx.Resolve<ISportDataRepository>();
            _viewModelLocator = Mvx.Resolve<IMvxViewModelLocator>();
            _translationService = Mvx.Resolve<ITranslationService>();
            _sportUserContext = Mvx.Resolve<ISportUserContext>();

            SetContentView(Resource.Layout.sport_container_layout);

            // Each subscription is made only when its token is null, so no handler is registered
            // twice on this instance.
            if (_tkTranslationReady == null)
                _tkTranslationReady = Messenger.SubscribeOnMainThread<TranslationsReadyMessage>(TranslationsReady);
            if (_bettingSlipVisibilityChanged == null)
                _bettingSlipVisibilityChanged = this.Messenger.SubscribeOnMainThread<BettingSlipVisibilityChanged>(HandleBettingSlipVisibilityChanged);
            if (_tkSportUserContextChanged == null)
                _tkSportUserContextChanged = this.Messenger.SubscribeOnMainThread<SportUserContextChanged>(HandleSportUserContextChanged);
            if (_swipeActivationMessageToken == null)
                _swipeActivationMessageToken = Messenger.SubscribeOnMainThread<SwipeActivationMessage>(OnSwipeActivationMessage);
            if (_livesCountUpdated == null)
                _livesCountUpdated = this.Messenger.SubscribeOnMainThread<LivesCountUpdatedMessage>(LivesCountUpdated);
            // The cash-out subscription here follows the live setting; InitActivity then adds or
            // removes it to match _isCashoutEnabled, which also requires settings to be loaded.
            if (_sportUserContext.IsCashoutEnabled)
            {
                if (_cashOutCountUpdated == null)
                    _cashOutCountUpdated = this.Messenger.SubscribeOnMainThread<CashOutCountUpdatedMessage>(CashOutCountUpdated);
            }
          
            InitActivity();

            // Clears the crash flag once the main screen has been created.
            ResetCrashAppsCounter();

            if (_isRestrictionCheckNeeded)
            {
                var legalService = Mvx.Resolve<ILegalService>();
                legalService.CheckRestriction();

                _isRestrictionCheckNeeded = false;
            }
        }

        /// <summary>
        /// Lets other screens lock or unlock swiping between tabs.
        /// </summary>
        private void OnSwipeActivationMessage(SwipeActivationMessage obj)
        {
            _viewPager.SwipingEnabled = obj.IsEnabled;
        }

        private void TranslationsReady(TranslationsReadyMessage checkok)
		{
			// Equals with the stored language tells whether the user's language changed since the
			// last build; the stored value is then updated so the next message compares against
			// it.
			var hasLanguageChanged = !Equals(_currentLanguage, _sportUserContext.Language);
			_currentLanguage = _sportUserContext.Language;

		    // Before the first InitViewPager there is no tab list, so the message is ignored;
		    // InitViewPager starts the pager itself.
		    if (_hasBeenInitialized)
		    {
		        StartViewPager(hasLanguageChanged, _fragments);
            }
		}

		/// <summary>
		/// Rebuilds the screen and can run repeatedly, on create and after login, logout or
		/// tab-setting changes. Any exception goes to the error handler, which can leave the screen
		/// partly rebuilt.
		/// </summary>
		private void InitActivity(bool initBettingSlip = true, bool languageChanged = false)
		{
			try
			{
                // Starts CheckCloseAppService on every call.
                StartService(new Intent(this, typeof(CheckCloseAppService)));
                _pageChangeListener?.CleanUp();
                _pageChangeListener = new MyPageChangeListener(this);

                // The betting slip is built only on the first call from OnCreate; the
                // context-change rebuilds pass false.
                if (initBettingSlip) InitSmallBettingSlip();

				InitDrawer();

				// The pager and strip views are looked up before InitViewPager, which builds the
				// tabs and may start the pager with them.
				_viewPager = FindViewById<ViewPagerWithToggleSwipe>(Resource.Id.sport_viewpager);
				_tabs = FindViewById<PagerSlidingTabStrip>(Resource.Id.sport_tabs);
				InitViewPager(languageChanged);

                // Adds or removes the cash-out count subscription so it matches whether the tab
                // exists after this rebuild.
                if (_isCashoutEnabled)
                {
                    if (_cashOutCountUpdated == null)
                        _cashOutCountUpdated = this.Messenger.SubscribeOnMainThread<CashOutCountUpdatedMessage>(CashOutCountUpdated);
                }
                else
                {
                    // The token is set to null after unsubscribing, so a later enable subscribes
                    // again.
                    if (_cashOutCountUpdated != null)
                    {
                        this.Messenger.Unsubscribe<CashOutCountUpdatedMessage>(_cashOutCountUpdated);
                        _cashOutCountUpdated = null;
                    }
                }

            }
			catch (Exception exception)
			{
				Mvx.Resolve<IErrorHandler>().Handle(exception);
			}
		}

        /// <summary>
        /// Removes the crashed flag through the crash manager; the call is skipped when the
        /// resolved value is null.
        /// </summary>
        private static void ResetCrashAppsCounter()
	    {
	        var crashManagment = Mvx.Resolve<ICrashManagment>();
	        crashManagment?.RemoveCrashedFlag();
	    }

	    /// <summary>
	    /// The drawer-message subscriptions live only between OnResume and OnPause. Any leftover
	    /// token is unsubscribed before a new one is made, so only one stays active.
	    /// </summary>
	    protected override void OnResume()
	    {
            if (_closeSideMenuToken != null)
                Messenger.Unsubscribe<CloseSideMenuRequestMessage>(_closeSideMenuToken);
            _closeSideMenuToken = Messenger.SubscribeOnMainThread<CloseSideMenuRequestMessage>(CloseSideMenu);

            if (_hamburgerMenuToken != null)
                Messenger.Unsubscribe<HamburgerMenuToggleRequested>(_hamburgerMenuToken);
            _hamburgerMenuToken
                = Messenger.SubscribeOnMainThread<HamburgerMenuToggleRequested>(HandleOpenMenu);
		    // The reality-check dialog is registered on resume and unregistered in OnPause, so it
		    // is only presented while this screen is in front.
		    RegisterDialogFragment<RealityCheckView, RealityCheckViewModel, HeaderView>(null, false);
            base.OnResume();

            // A pending home deep link is handled after base.OnResume, posted to the UI thread.
            if (DeepLinkingService.NeedToDeepLinkHome)
                UiHelper.RunOnUiThreadFromActivity(this, () => DeepLinkingService.HandleDeepLinking());
        }

        /// <summary>
        /// Unsubscribes and disposes both drawer tokens and sets them to null, so OnResume starts
        /// fresh.
        /// </summary>
        protected override void OnPause()
        {
            if (_closeSideMenuToken != null)
            {
                Messenger.Unsubscribe<CloseSideMenuRequestMessage>(_closeSideMenuToken);
                _closeSideMenuToken.DisposeIfDisposable();
                _closeSideMenuToken = null;
            }
            if (_hamburgerMenuToken != null)
            {
                Messenger.Unsubscribe<HamburgerMenuToggleRequested>(_hamburgerMenuToken);
                _hamburgerMenuToken.DisposeIfDisposable();
                _hamburgerMenuToken = null;
            }

            // Announces the pause to subscribers before the reality-check registration is removed
            // and the base pause runs.
            Messenger.Publish(new HomePauseMessage(this));
            Presenter.UnRegisterViewModelAtHost<RealityCheckViewModel>();
            base.OnPause();
        }

        /// <summary>
        /// Header, footer and side menu use RegisterFragment; every tab and detail fragment uses
        /// RegisterFragmentWithoutCache.
        /// </summary>
        protected override void RegisterFragments(Bundle bundle)
        {
            RegisterFragment<FooterView, FooterViewModel>(bundle);
            RegisterFragment<HeaderView, HeaderViewModel>(bundle);
            RegisterFragment<SideMenuView, SideMenuViewModel>(bundle);
            
            RegisterFragmentWithoutCache<SportSportsFragment, SportSportsViewModel>(bundle);
            RegisterFragmentWithoutCache<SportLivesFragment, SportLivesViewModel>(bundle);
            RegisterFragmentWithoutCache<SportHomeFragment, SportHomeViewModel>(bundle);
            RegisterFragmentWithoutCache<SportCalendarFragment, SportCalendarViewModel>(bundle);
            RegisterFragmentWithoutCache<SportMatchFragment, SportMatchViewModel>(bundle);
            RegisterFragmentWithoutCache<SportLiveFragment, SportLiveViewModel>(bundle);
            RegisterFragmentWithoutCache<SportCompetitionFragment, SportCompetitionViewModel>(bundle);
            RegisterFragmentWithoutCache<SportOutrightsFragment, SportOutrightsViewModel>(bundle);
            RegisterFragmentWithoutCache<SportGridsFragment, SportGridsViewModel>(bundle);
            RegisterFragmentWithoutCache<SportCashoutFragment, SportCashoutViewModel>(bundle);
        }

        /// <summary>
        /// Header and side-menu fragments never go on the back stack. The first other fragment
        /// shown only sets _hasFirstView; each later one is added to the back stack under its tag.
        /// </summary>
        protected override void OnFragmentChanging(string tag, FragmentTransaction transaction)
        {
            base.OnFragmentChanging(tag, transaction);
            var fragments = new[] { typeof(HeaderViewModel), typeof(SideMenuViewModel) };

            if (fragments.Any(v => v.GetTagName() == tag))
            {
            }
            else if (_hasFirstView)
            {
                transaction.AddToBackStack(tag);
            }
            else
            {
                _hasFirstView = true;
            }
        }

        /// <summary>
        /// Reads the optional-tab settings; both count as off until the user context reports its
        /// settings loaded.
        /// </summary>
        private void InitViewPager(bool languageChanged = false)
        {
            _isGridsAvailable = _sportUserContext.IsSettingsDataLoaded ? _sportUserContext.IsColossusAvailable : false;
            _isCashoutEnabled = _sportUserContext.IsSettingsDataLoaded && _sportUserContext.IsCashoutEnabled;
            
            // Old fragment infos drop their view model references before the list is replaced.
            CleanExistingFragmentInfo(_fragments);
            InitFragmentsAndDisplayPositions();

            _hasBeenInitialized = true;
            // Recording the language here means a later TranslationsReady with the same language
            // reports no change.
            _currentLanguage = _sportUserContext.Language;

            // Without local translations the pager waits for TranslationsReadyMessage, whose
            // handler starts it.
            if (_translationService.HasLocalTranslations())
            {
                StartViewPager(languageChanged, _fragments);
            }
        }
        
        /// <summary>
        /// Builds tabs in a fixed order, with each position one more than the last tab added. With
        /// cash-out on and grids off: Home 0, Sports 1, Live 2, Cash-out 3, Calendar 4; with
        /// cash-out off and grids on: Calendar 3, Grids 4.
        /// </summary>
        private void InitFragmentsAndDisplayPositions()
	    {
	        // Six is the largest possible tab count, with both optional tabs present.
	        _fragments = new List<SportFragmentInfo>(6);
	        _displayPositionByViewModelType.Clear();

            _fragments.Add(new SportFragmentInfo
	        {
	            FragmentType = "sport.appandroid.core.views.SportHomeFragment",
                Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.Home),
                ViewModel = LoadViewModel<SportHomeViewModel>(),
	            AutomationTestTag = "NavigationBar.Home"
	        });
            // position is bumped only when a tab is added, so the optional tabs shift every later
            // index.
            var position = 0;
	        _displayPositionByViewModelType[typeof (SportHomeViewModel)] = position;

            _fragments.Add(new SportFragmentInfo
	        {
	            FragmentType = "sport.appandroid.core.views.SportSportsFragment",
                Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.Sports),
                ViewModel = LoadViewModel<SportSportsViewModel>(),
                AutomationTestTag = "NavigationBar.Sports"
	        });
	        position++;
	        _displayPositionByViewModelType[typeof (SportSportsViewModel)] = position;

	        _fragments.Add(new SportFragmentInfo
	        {
	            FragmentType = "sport.appandroid.core.views.SportLivesFragment",
                Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.Live),
                ViewModel = LoadViewModel<SportLivesViewModel>(),
                BadgeCount = _sportDataRepository.RetrieveLivesCount(),
                AutomationTestTag = "NavigationBar.Lives"
	        });
	        position++;
	        _displayPositionByViewModelType[typeof (SportLivesViewModel)] = position;

            // The cash-out badge starts from the user context, or 0 when not authenticated.
            if (_isCashoutEnabled)
            {
                _fragments.Add(new SportFragmentInfo
                {
                    FragmentType = "sport.appandroid.core.views.SportCashoutFragment",
                    Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.CashoutLabel),
                    ViewModel = LoadViewModel<SportCashoutViewModel>(),
                    AutomationTestTag = "NavigationBar.Cashout",
                    BadgeCount = _sportUserContext.Authenticated ? _sportUserContext.NumberOfBetsEligibleForCashout : 0
                });
                position++;
                _displayPositionByViewModelType[typeof (SportCashoutViewModel)] = position;
            }

            _fragments.Add(new SportFragmentInfo
	        {
	            FragmentType = "sport.appandroid.core.views.SportCalendarFragment",
                Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.Calendar),
                ViewModel = LoadViewModel<SportCalendarViewModel>(),
                AutomationTestTag = "NavigationBar.Calendar"
	        });
	        position++;
	        _displayPositionByViewModelType[typeof (SportCalendarViewModel)] = position;

	        // Grids, when present, is always the last tab.
	        if (_isGridsAvailable)
	        {
	            _fragments.Add(new SportFragmentInfo
	            {
	                FragmentType = "sport.appandroid.core.views.SportGridsFragment",
                    Title = new AppSportTranslationVm(Business.Enumerations.Translations.SportMobileTranslationKeys.Grid),
                    ViewModel = LoadViewModel<SportGridsViewModel>(),
                    AutomationTestTag = "NavigationBar.Grids"
	            });
	            position++;
	            _displayPositionByViewModelType[typeof (SportGridsViewModel)] = position;
	        }
	    }

	    /// <summary>
	    /// A null collection, as on the first build, is ignored.
	    /// </summary>
	    private static void CleanExistingFragmentInfo(IReadOnlyCollection<SportFragmentInfo> fragments)
	    {
	        if (fragments == null) return;
	        foreach (var sportFragmentInfo in fragments)
	        {
	            if (sportFragmentInfo.ViewModel != null)
	            {
	                sportFragmentInfo.ViewModel = null;
	            }
	        }
	    }

	    /// <summary>
	    /// Posts the pager setup to the UI thread, since TranslationsReady and InitViewPager may
	    /// call it from elsewhere.
	    /// </summary>
	    private void StartViewPager(bool languageChanged, List<SportFragmentInfo> fragments)
	    {
	        UiHelper.RunOnUiThreadFromActivity(this, () => StartViewPagerInternal(languageChanged, fragments));
	    }

	    /// <summary>
	    /// Builds a new adapter on each start and attaches the tab strip to the pager.
	    /// </summary>
	    private void StartViewPagerInternal(bool languageChanged, List<SportFragmentInfo> fragments)
	    {
	        _adapter = new SportFragmentPagerAdapter(this, FragmentManager, fragments);

	        // After a language change, each SportBaseViewModel tab shows its loading bar; view
	        // models of other types are skipped.
	        if (languageChanged)
	        {
	            foreach (var f in fragments)
	            {
	                var vm = f.ViewModel as SportBaseViewModel;
	                if (vm != null)
	                {
	                    vm.Loading(showsLoadingBar: true);
	                }
	            }
	        }

	        _viewPager.Adapter = _adapter;
	        // Keeps three pages on each side of the current one alive.
	        _viewPager.OffscreenPageLimit = 3;

	        // Removing before adding keeps the listener registered only once when the pager is
	        // restarted with the same listener.
	        _viewPager.RemoveOnPageChangeListener(_pageChangeListener);
	        _viewPager.AddOnPageChangeListener(_pageChangeListener);
	        OnPageSelected(0); // Send at least an event for the first page

	        _tabs.ShouldExpand = false;
	        _tabs.SetViewPager(_viewPager);
	    

	        // Strip styling is reapplied on every start: brand-colour indicator 6 high,
	        // transparent dividers.
	        _tabs.IndicatorColor = ContextCompat.GetColor(Application.Context, Resource.Color.brandColor);
	        _tabs.IndicatorHeight = 6;
	        _tabs.DividerColor = (int) Color.Transparent;
	    }

	    /// <summary>
	    /// Loads a view model with no parameters or saved state; a result that is not a
	    /// ViewModelBase becomes null.
	    /// </summary>
	    private ViewModelBase LoadViewModel<T>() where T : ViewModelBase
	    {
	        return (_viewModelLocator.Load(typeof (T), null, null)) as ViewModelBase;
	    }

        /// <summary>
        /// Looks up the drawer once, then on each call unlocks it and sets the scrim colour.
        /// </summary>
        private void InitDrawer()
		{
			if (_drawerLayout == null)
			{
				_drawerLayout = FindViewById<DrawerLayout>(Resource.Id.sport_main_id);
			}

			_drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
			_drawerLayout.SetScrimColor(ContextCompat.GetColor(Application.Context, Resource.Color.drawerShadow));
		}

		/// <summary>
		/// Initialises the drawer if needed, then opens the start-side drawer.
		/// </summary>
		public void OpenDrawer()
		{
			if (_drawerLayout == null)
				InitDrawer();
			_drawerLayout?.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
		}

		/// <summary>
		/// Reports the local flag set during OnDestroy instead of the platform value.
		/// </summary>
		public override bool IsDestroyed
		{
			get { return _internalIsDestroyed; }
		}

		/// <summary>
		/// Does nothing while finishing or destroyed; otherwise closes the start drawer only if it
		/// is open.
		/// </summary>
		public void CloseDrawer()
		{
			if (IsFinishing || IsDestroyed) return;
			if (_drawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
				_drawerLayout.CloseDrawer(Android.Support.V4.View.GravityCompat.Start);
		}

		/// <summary>
		/// Unsubscribes every long-lived message token; any error goes to HandleSafely and
		/// base.OnDestroy still runs.
		/// </summary>
		protected override void OnDestroy()
		{
			try
			{
				if (_tkTranslationReady != null)
					Messenger.Unsubscribe<TranslationsReadyMessage>(_tkTranslationReady);

				if (this._bettingSlipVisibilityChanged != null)
					Messenger.Unsubscribe<BettingSlipVisibilityChanged>(this._bettingSlipVisibilityChanged);

				if (_tkSportUserContextChanged != null)
					Messenger.Unsubscribe<SportUserContextChanged>(_tkSportUserContextChanged);

                if (_swipeActivationMessageToken != null)
                    Messenger.Unsubscribe<SwipeActivationMessage>(_swipeActivationMessageToken);

				if (_livesCountUpdated != null)
					Messenger.Unsubscribe<LivesCountUpdatedMessage>(_livesCountUpdated);

                if (_cashOutCountUpdated != null)
                    Messenger.Unsubscribe<CashOutCountUpdatedMessage>(_cashOutCountUpdated);
                
				// Set last in the try block, so an error before it leaves IsDestroyed false.
				_internalIsDestroyed = true;
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleSafely(ex);
			}
			
			base.OnDestroy();
			
		}

        private void CloseSideMenu(MvxMessage obj)
        {
            CloseDrawer();
        }

        /// <summary>
        /// Back first closes an open drawer. Otherwise it asks for confirmation in a dialog that
        /// cannot be cancelled by tapping outside.
        /// </summary>
        public override void OnBackPressed()
		{
			if (_drawerLayout.IsDrawerOpen(GravityCompat.Start))
				CloseDrawer();
			else
			{
				var confirmClose = new AlertDialog.Builder(this);

				confirmClose.SetIcon(Resource.Drawable.global_popup_warning);
			    confirmClose.SetTitle(_translationService.Get("global", "close_app_title"));
			    confirmClose.SetMessage(_translationService.Get("global", "close_app_text"));
			    confirmClose.SetCancelable(false);
			    // Only the positive button runs the base back behaviour; the negative button just
			    // dismisses the dialog.
			    confirmClose.SetPositiveButton(_translationService.Get("global", "Register_AcceptBonusYes"),
					(a, b) => { base.OnBackPressed(); });

			    confirmClose.SetNegativeButton(_translationService.Get("global", "close_app_no_button"),
					(a, b) => { });

				confirmClose.Show();
			}
		}

        /// <summary>
        /// Posts to the UI thread; InitDrawer reapplies the unlock and scrim before the drawer
        /// opens.
        /// </summary>
        private void HandleOpenMenu(HamburgerMenuToggleRequested obj)
        {
            UiHelper.RunOnUiThreadFromActivity(this, () =>
            {
                InitDrawer();

                OpenDrawer();
            });
        }

        /// <summary>
        /// Passes the message on to ToggleSmallBettingSlip.
        /// </summary>
        private void HandleBettingSlipVisibilityChanged(BettingSlipVisibilityChanged message)
        {
            ToggleSmallBettingSlip(message);
        }
	}
}
