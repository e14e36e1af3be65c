/*
 * Runs the sport detail screen, an MvvmCross-bound activity that places header, footer and content
 * view models into their layout containers and builds a swipeable ViewPager of sport pages around
 * the current detail view model. The pager is built once the view model has loaded, either
 * straight away in OnCreate or later when a LoadDone property change arrives. Neighbour pages are
 * described only by navigation ids plus the current page's fragment and view-model type. Resume
 * and orientation changes switch fullscreen, shell customization and the small betting slip. Page
 * selection keeps the adapter and the edge indicators in step.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

using AppAndroid.Core.Helpers;

using Cirrious.MvvmCross.ViewModels;

using FortySevenDeg.SwipeListView;

using Sport.AppAndroid.Core.Adapters;
using Sport.Apps.Core.ViewModels;
using RealityCheckViewModel = Sport.Apps.Core.ViewModels.RealityCheckViewModel;
using Sport.Apps.Core.ViewModels.CashOut;

using Android.Support.V4.View;

using Android.Views.Animations;
using Apps.Core.Infrastructure.Mvvm;
using Global.AppAndroid.Core.Views;
using Global.Core.ViewModels;
using Sport.Apps.Core.Messages;
using Sport.AppAndroid.Core.Views;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Sport.AppAndroid.Core
{
    /// <summary>
    /// Orientation and screen-size changes are declared as handled here, so Android delivers them
    /// to OnConfigurationChanged instead of recreating the activity.
    /// </summary>
    [MvxViewFor(typeof(SportDetailViewModel))]
    [Activity(Label = "SportDetail", Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SportDetailActivity : LifecycleSportActivity
    {
        private ViewPager _viewPager;
        /// <summary>
        /// Stays null until InitViewPager runs, and OnPageSelected dereferences it, so page
        /// selection must not happen before the pager is built.
        /// </summary>
        private SportFragmentPagerAdapter _adapter;
        /// <summary>
        /// Created once in the constructor, so the remove-then-add in InitViewPager finds the same
        /// instance and a rebuilt pager never gets duplicate callbacks.
        /// </summary>
        private readonly MyPageChangeListener _pageChangeListener;
        /// <summary>
        /// Detail view-model types for which neighbour pages and the left/right indicators are
        /// turned off.
        /// </summary>
        private readonly List<Type> _typesOfPagesWithSwipeDeactivated;
        /// <summary>
        /// Computed once in OnCreate; when false, the pager holds only the current page and no
        /// indicators are shown.
        /// </summary>
        private bool _isSwipeActivated;

        /// <summary>
        /// Casts the base view model, so assigning any other type makes the getter throw
        /// InvalidCastException.
        /// </summary>
        public new SportDetailViewModel ViewModel
        {
            get { return (SportDetailViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        public RelativeLayout RightIndicator { get; set; }

        public RelativeLayout LeftIndicator { get; set; }

        public SportDetailActivity()
        {
            _typesOfPagesWithSwipeDeactivated = new List<Type>
            {
                typeof(SportOutrightsViewModel),
                typeof(SportLiveViewModel)
            };

            _pageChangeListener = new MyPageChangeListener(this);
        }

        /// <summary>
        /// Tries the header, footer and outrights containers in turn and stops at the first
        /// non-null result. If none of them yields a result, the request goes to the global
        /// container. Comparing with true turns a null or false result into false.
        /// </summary>
        public override bool Show(MvxViewModelRequest request, Bundle bundle)
        {
            return (
                Show<HeaderViewModel>(request, bundle, Resource.Id.sport_header_container_detail) ??
                Show<IFooterViewModel>(request, bundle, Resource.Id.sport_footer_container_detail) ??
                Show<SportOutrightsViewModel>(request, bundle, Resource.Id.sport_content_simplecontainer_detail) ??
                Show(request, bundle, Global.AppAndroid.Core.Resource.Id.global_container, true)) == true;
        }

        /// <summary>
        /// Only the exact HeaderViewModel type goes to the header container, so a subclass would
        /// fall through. Any IFooterViewModel implementation goes to the footer, and everything
        /// else goes to the content container.
        /// </summary>
        protected override int GetFragmentContainerId(IMvxViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new System.ArgumentNullException("viewModel");
            }

            var viewModelType = viewModel.GetType();

            if (viewModelType == typeof(HeaderViewModel))
            {
                return Resource.Id.sport_header_container_detail;
            }

            return typeof(IFooterViewModel).IsAssignableFrom(viewModelType)
                ? Resource.Id.sport_footer_container_detail
                : Resource.Id.sport_content_simplecontainer_detail;
        }

        /// <summary>
        /// Order matters here: the layout must be set before InitSmallBettingSlip and the
        /// FindViewById calls can find their views.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {

            // Override Open animation (same origin as RootActivity)
            OverridePendingTransition(Resource.Animation.sport_details_slide_in_right, Resource.Animation.sport_details_stand_still);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.sport_container_detail_layout);
            InitSmallBettingSlip();

            // Unsubscribing first keeps the handler from being attached twice if OnCreate runs
            // again against the same view model.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Left Indicator
            LeftIndicator = FindViewById<RelativeLayout>(Resource.Id.sport_container_detail_left_indicator);
            RightIndicator = FindViewById<RelativeLayout>(Resource.Id.sport_container_detail_right_indicator);

            // Swiping needs both a non-webview load and a detail type outside the deactivated
            // list. For example, a SportLiveViewModel detail gives false, so the pager shows one
            // page with no indicators.
            _isSwipeActivated = !ViewModel.WebviewDirectLoad && !_typesOfPagesWithSwipeDeactivated.Contains(ViewModel.DetailViewModel.GetType());

            // If loading is not finished yet, ViewModel_PropertyChanged builds the pager when
            // LoadDone is raised.
            if (ViewModel.WebviewDirectLoad || ViewModel.LoadDone)
            {
                InitViewPager();
            }

            // Handle deeplinking native sports

            if (DeepLinkingService.NeedToDeepLink)
            {
                UiHelper.RunOnUiThreadFromActivity(this, () => DeepLinkingService.HandleDeepLinking());
            }
        }



        /// <summary>
        /// Detaching the handler stops the view model's event from keeping a reference to this
        /// activity after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnResume()
        {
            // Registered on every resume and unregistered in OnPause, so the reality-check dialog
            // is only hosted while the activity is in the foreground.
            RegisterDialogFragment<RealityCheckView, RealityCheckViewModel, HeaderView>(null, false);

            // Landscape gets fullscreen, a hidden betting slip and a shell customization whose
            // last flag is true. Every other orientation value takes the default branch and
            // reverses all three.
            var orientation = Resources.Configuration.Orientation;
            switch (orientation)
            {
                case Android.Content.Res.Orientation.Landscape:
                    ViewModel.SetShellCustomization(new ShellCustomization(false, false, false, false, false, false, false, null, true, false, false, false, true));
                    Window.AddFlags(WindowManagerFlags.Fullscreen);
                    // Hide small betting slip
                    ToggleSmallBettingSlip(new BettingSlipVisibilityChanged(this, false));
                    break;

                default:
                    ViewModel.SetShellCustomization(new ShellCustomization(false, false, false, false, false, false, false, null, true, false, false, false, false));
                    Window.ClearFlags(WindowManagerFlags.Fullscreen);

                    ToggleSmallBettingSlip(new BettingSlipVisibilityChanged(this, true));
                    break;
            }

            base.OnResume();

            // Handle deeplinking native sports
            if (DeepLinkingService.NeedToDeepLink)
            {
                UiHelper.RunOnUiThreadFromActivity(this, () => DeepLinkingService.HandleDeepLinking());
            }

            // When a deep link targets home, the screen goes straight back to the root activity.
            if (DeepLinkingService.NeedToDeepLinkHome)
            {
                BackToRoot();
            }
        }

        /// <summary>
        /// Mirrors the branch in OnResume, reading the current Resources.Configuration, and also
        /// calls PrepareHeaderFor so the header follows the new shell customization.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            var orientation = Resources.Configuration.Orientation;
            switch (orientation)
            {
                case Android.Content.Res.Orientation.Landscape:
                    ViewModel.SetShellCustomization(new ShellCustomization(false, false, false, false, false, false, false, null, true, false, false, false, true));
                    PrepareHeaderFor(ViewModel);
                    Window.AddFlags(WindowManagerFlags.Fullscreen);
                    // Hide small betting slip
                    ToggleSmallBettingSlip(new BettingSlipVisibilityChanged(this, false));
                    break;

                default:
                    ViewModel.SetShellCustomization(new ShellCustomization(false, false, false, false, false, false, false, null, true, false, false, false, false));
                    PrepareHeaderFor(ViewModel);
                    Window.ClearFlags(WindowManagerFlags.Fullscreen);

                    ToggleSmallBettingSlip(new BettingSlipVisibilityChanged(this, true));
                    break;
            }

            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnPause()
        {
            Presenter.UnRegisterViewModelAtHost<RealityCheckViewModel>();
            base.OnPause();
        }

        /// <summary>
        /// Only the LoadDone name matters, and its value is not checked. Each time it is raised,
        /// the pager is rebuilt with a new fragment list and a new adapter.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "LoadDone")
            {
                return;
            }

            InitViewPager();
        }

        protected override void RegisterFragments(Bundle bundle)
        {
            RegisterFragment<FooterView, IFooterViewModel>(bundle);
            RegisterFragment<HeaderView, HeaderViewModel>(bundle);
            RegisterFragment<SportMatchFragment, SportMatchViewModel>(bundle);
            RegisterFragment<SportLiveFragment, SportLiveViewModel>(bundle);
            RegisterFragment<SportCompetitionFragment, SportCompetitionViewModel>(bundle);
            RegisterFragment<SportOutrightsFragment, SportOutrightsViewModel>(bundle);
            RegisterDialogFragment<RealityCheckView, RealityCheckViewModel, HeaderView>(bundle);

            RegisterWebView<SportBetsFragment, SportBetsWebViewModel>(bundle);
            RegisterWebView<SportCashoutDiscoverFragment, SportCashoutDiscoverViewModel>(bundle);
        }

        /// <summary>
        /// Builds the page list as left entries, then the current page, then right entries. For
        /// example, left ids [3, 7] and right ids [9] give [L3, L7, current, R9] with position 2.
        /// Only the current entry carries a live view model; neighbours carry a navigation id and
        /// the current page's fragment and view-model type.
        /// </summary>
        private void InitViewPager()
        {
            var currentType = ViewModel.DetailViewModel.GetType();

            var currentFragmentType = GetFragmentType(currentType);

            // Init fragments pager with current page detail
            _fragments = new List<SportFragmentInfo>();

            // Index of the current page; it equals the number of left entries, or 0 when there are
            // none or swiping is off.
            var position = 0;

            SportBaseViewModel sportDetail = null;

            if (_isSwipeActivated)
            {
                // This cast throws if a swipe-enabled detail view model is not a
                // SportBaseViewModel.
                sportDetail = (SportBaseViewModel)ViewModel.DetailViewModel;

                // Load left sport pages
                if (sportDetail.LeftNavigationIds.Any())
                {
                    var leftFragments = ComputeFragmentsFragmentsToAdd(currentFragmentType, currentType, sportDetail.LeftNavigationIds).ToList();

                    _fragments.AddRange(leftFragments);
                    position = leftFragments.Count;
                }
            }

            // Load current page
            _fragments.Add(new SportFragmentInfo
            {
                FragmentType = currentFragmentType,
                ViewModel = ViewModel.DetailViewModel,
            });

            if (_isSwipeActivated)
            {
                // Load right sport pages
                if (sportDetail?.RightNavigationIds.Any() == true)
                {
                    var rightFragments = ComputeFragmentsFragmentsToAdd(currentFragmentType, currentType, sportDetail.RightNavigationIds);

                    _fragments.AddRange(rightFragments);
                }
            }

            _viewPager = FindViewById<ViewPager>(Resource.Id.sport_viewpager_detail);
            // Keeps one page on each side of the visible one alive, and the same limit is handed
            // to the adapter.
            _viewPager.OffscreenPageLimit = 1; // Autorize preloading 2 pages (current+1, current-1)

            _adapter = new SportFragmentPagerAdapter(this, FragmentManager, _fragments, _viewPager.OffscreenPageLimit)
            {
                CurrentDisplayedItem = position
            };

            _viewPager.Adapter = _adapter;
            // Smooth-scrolls to the current page so the left entries stay reachable by swiping
            // back.
            _viewPager.SetCurrentItem(position, true);

            // Listen to page changes
            _viewPager.RemoveOnPageChangeListener(_pageChangeListener);
            _viewPager.AddOnPageChangeListener(_pageChangeListener);

            // Called directly to sync the adapter's displayed item and the indicators for the
            // initial page.
            OnPageSelected(position);
        }

        /// <summary>
        /// Cleans up every pager entry that has a view model set before the activity closes.
        /// </summary>
        public override void Finish()
        {
            if (_fragments != null)
            {
                foreach (var fragmentInfo in _fragments.Where(x => x.ViewModel != null))
                {
                    fragmentInfo?.ViewModel?.CleanUp();
                }
            }

            base.Finish();
            // The stand-still and slide-out pair reverses the slide-in used at creation.
            OverridePendingTransition(Resource.Animation.sport_details_stand_still, Resource.Animation.sport_details_slide_out_right);
        }

        /// <summary>
        /// Maps a detail view-model type to the fragment class name that the adapter receives. Any
        /// type not listed, HeaderViewModel included, throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetFragmentType(System.Type viewModelType)
        {
            if (viewModelType == typeof(SportMatchViewModel))
            {
                return "sport.appandroid.core.views.SportMatchFragment";
            }

            if (viewModelType == typeof(SportLiveViewModel))
            {
                return "sport.appandroid.core.views.SportLiveFragment";
            }

            if (viewModelType == typeof(SportCompetitionViewModel))
            {
                return "sport.appandroid.core.views.SportCompetitionFragment";
            }

            if (viewModelType == typeof(SportOutrightsViewModel))
            {
                return "sport.appandroid.core.views.SportOutrightsFragment";
            }

            if (viewModelType == typeof(SportBetsWebViewModel))
            {
                return "sport.appandroid.core.views.SportBetsFragment";
            }

            if (viewModelType == typeof(SportCashoutDiscoverViewModel))
            {
                return "sport.appandroid.core.views.SportCashoutDiscoverFragment";
            }

            throw new System.ArgumentOutOfRangeException("viewModelType", viewModelType, "View Model Type not found :(");
        }

        /// <summary>
        /// Produces one entry per id, in order and materialised at once. Repeated ids give repeated
        /// pages, and an empty id list gives no entries.
        /// </summary>
        private static IEnumerable<SportFragmentInfo> ComputeFragmentsFragmentsToAdd(string fragmentType, System.Type viewModelType, IEnumerable<int> navigationIds)
        {
            return navigationIds.Select(navId => new SportFragmentInfo
            {
                FragmentType = fragmentType,
                NavigationId = navId,
                ViewModelType = viewModelType.AssemblyQualifiedName,
            }).ToList();
        }

        /// <summary>
        /// Keeps the adapter's notion of the visible page in step before the base class reacts.
        /// Indicators only change when swiping is active.
        /// </summary>
        internal override void OnPageSelected(int position)
        {
            _adapter.CurrentDisplayedItem = position;

            base.OnPageSelected(position);

            if (_isSwipeActivated)
            {
                ShowHideLeftRightIndicators(position);
            }
        }

        /// <summary>
        /// Both indicators are hidden first, then re-shown by position. With four pages, position 0
        /// shows only the right indicator, position 3 only the left, and position 1 both. A single
        /// page hides both.
        /// </summary>
        private void ShowHideLeftRightIndicators(int position)
        {
            LeftIndicator.Visibility = ViewStates.Invisible;
            RightIndicator.Visibility = ViewStates.Invisible;
            var showLeft = true;
            var showRight = true;
            if (position == 0)
            {
                showLeft = false;
                // No Left nav
                if (_fragments.Count == 1)
                {
                    showRight = false;
                }
            }

            if (position == _fragments.Count - 1)
            {
                // No Right
                showRight = false;
            }

            // One loaded animation instance is shared, so both visible indicators fade out
            // together.
            var anim = AnimationUtils.LoadAnimation(this, Resource.Animation.sport_viewpager_indicator_fadeout);
            if (showLeft)
            {
                LeftIndicator.Visibility = ViewStates.Visible;
                LeftIndicator.StartAnimation(anim);
            }
            else
            {
                LeftIndicator.Visibility = ViewStates.Invisible;
            }

            if (showRight)
            {
                RightIndicator.Visibility = ViewStates.Visible;
                RightIndicator.StartAnimation(anim);
            }
            else
            {
                RightIndicator.Visibility = ViewStates.Invisible;
            }
        }
    }
}
