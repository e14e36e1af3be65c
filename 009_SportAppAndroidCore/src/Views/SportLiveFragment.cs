/*
 * Shows a live match as a scoreboard web view above a recycler list of markets, both driven by
 * SportLiveViewModel. OnCreateView subscribes to app background and foreground messages, builds
 * and wires the views in OnCreateViewInner, and turns rotation off. Messenger messages and events
 * from the scoreboard's web client become sportWebAppDriver.broadcast JavaScript calls, rotation
 * changes or view model updates. The loading image and progress bar stay until the web view
 * reports a height of at least 100, which also turns on collapse-on-scroll. OnDestroyView and
 * Dispose both call CleanUp, which nulls what it destroys so the second call does nothing.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Messages;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.MvvmCross.Binding.Views;
using AppAndroid.Core.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure;
using MvvmCross.Plugins.Messenger;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.AppAndroid.Core.Infrastucture;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportLiveViewModel))]
    [Register("sport.appandroid.core.views.SportLiveFragment")]
    public class SportLiveFragment : SportBaseFragmentWithTimerWithRecyclerView
    {
        private ImageView _imageLoader;
        private ImageView _imageSeparator;
        private ProgressBar _loader;
        private BindableWebView _scoreboardWebView;
        private RelativeLayout _containerView;
        /// <summary>
        /// Raises the streaming focus, video running and scroll-to-top events handled below;
        /// CleanUp sets it back to null.
        /// </summary>
        private ScoreboardViewClientWithInterceptor _webViewClient;
        /// <summary>
        /// Added to the market list so scrolling collapses or expands the scoreboard; its
        /// IsCollapseExpandEnabled is set to true only once the web view has a real height.
        /// </summary>
        private ScoreboardCollapseOnScrollListener _scrollListenerScoreboardCollapseOn;

        private MvxRecyclerViewWithScrollControl _marketList;

        private IMessenger _messenger;
        /// <summary>
        /// The three tokens are created only while null and are set back to null in OnDestroyView,
        /// so every view creation subscribes once and no more.
        /// </summary>
        private MvxSubscriptionToken _onAppInBackgroundMessage;
        private MvxSubscriptionToken _onAppInForegroundMessage;
        private MvxSubscriptionToken _changeStreamingStateMessage;

        #region Constructor & Destructor
        public SportLiveFragment()
        {
        }

        /// <summary>
        /// Makes Dispose run its cleanup once, even if it is called again.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Override

        protected override void Dispose(bool disposing)
        {
            if (_isDisposed) return;
            if (disposing)
            {
                // CleanUp may already have run in OnDestroyView; because it nulls the web view,
                // this second call is harmless.
                CleanUp();
                _marketList?.Dispose();
                _scrollListenerScoreboardCollapseOn?.Dispose();
            }
            base.Dispose(disposing);
            // Set only after base.Dispose, so the base class always gets this call.
            _isDisposed = true;
        }

        #endregion

        #region Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _messenger = Mvx.Resolve<IMessenger>();
            // The null check stops a second subscription when the view is recreated and
            // OnDestroyView has not cleared the token.
            if (_onAppInBackgroundMessage == null)
                _onAppInBackgroundMessage = _messenger.SubscribeOnMainThread<AppInBackgroundMessage>(OnAppInBackgroundMessage);
            if (_onAppInForegroundMessage == null)
                _onAppInForegroundMessage = _messenger.SubscribeOnMainThread<AppInForegroundMessage>(OnAppInForegroundMessage);
            var view = OnCreateViewInner();
            // Rotation starts off for each new view; OnStreamingFocusChanged turns it back on only
            // while the stream has focus.
            RotationHelper.SetRotationEnabled(false, Activity);
            return view;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            // Lets the page adapt before the native views around it change.
            _scoreboardWebView?.EvaluateJavascript("sportWebAppDriver.broadcast('scoreboardOrientationChanged');", null);

            // Reads the fragment's current Resources configuration rather than the newConfig
            // argument.
            var orientation = Resources.Configuration.Orientation;
            switch (orientation)
            {
                // In landscape the market list and separator are made Invisible, so they keep
                // their layout space, and the background turns black, leaving the scoreboard as
                // the only visible content.
                case Android.Content.Res.Orientation.Landscape:
                    if (_marketList != null)
                        _marketList.Visibility = ViewStates.Invisible;
                    if (_imageSeparator != null)
                        _imageSeparator.Visibility = ViewStates.Invisible;
                    _containerView?.SetBackgroundColor(Color.Black);
                    break;

                // Any other orientation, portrait or undefined, brings the list and separator back
                // on a white background.
                default:
                    if (_marketList != null)
                        _marketList.Visibility = ViewStates.Visible;
                    if (_imageSeparator != null)
                        _imageSeparator.Visibility = ViewStates.Visible;
                    _containerView?.SetBackgroundColor(Color.White);
                    break;
            }
        }

        private View OnCreateViewInner()
        {
            // The inflated layout is not attached to a container; OnCreateView returns it and the
            // framework places it.
            var view = this.BindingInflate(Resource.Layout.sport_live_layout, null);

            // add loading image to view
            _imageLoader = view.FindViewById<ImageView>(Resource.Id.live_scoreboard_webview_loading_img);
            _loader = view.FindViewById<ProgressBar>(Resource.Id.live_scoreboard_webview_loading_progress_bar);
            _imageSeparator = view.FindViewById<ImageView>(Resource.Id.sport_live_labelteams_separator);

            // Both stay visible until HideLoadingIndicatorAndActivateTheScroll hides them after a
            // large enough size change.
            _imageLoader.Visibility = ViewStates.Visible;
            _loader.Visibility = ViewStates.Visible;

            _containerView = view.FindViewById<RelativeLayout>(Resource.Id.sport_live_page);

            _scoreboardWebView = view.FindViewById<BindableWebView>(Resource.Id.live_scoreboard_webview_id);

            // Reset for each new web view; it goes back to true only in
            // HideLoadingIndicatorAndActivateTheScroll.
            SportLiveViewModel.ScoreboardWebviewLoaded = false;

            _webViewClient = new ScoreboardViewClientWithInterceptor(SportLiveViewModel);

            _webViewClient.StreamingFocusChanged += OnStreamingFocusChanged;
            _webViewClient.VideoCurrentlyRunningChanged += OnVideoCurrentlyRunningChanged;
            _webViewClient.ScrollToTop += OnScrollToTop;
            // FilesDir.ParentFile is the app's data directory, one level above its files folder.
            _scoreboardWebView.ActivityFileDirPath = Activity.FilesDir.ParentFile.Path;
            _scoreboardWebView.ViewModel = SportLiveViewModel.LiveScoreboardViewModel;

            // The listener gets the web view it collapses; it is added to the market list later,
            // in AddOnScrollListenersMarkets.
            _scrollListenerScoreboardCollapseOn = new ScoreboardCollapseOnScrollListener(_scoreboardWebView);
            // Size changes are the only signal shown here that the scoreboard has finished
            // loading.
            _scoreboardWebView.OnSizeChangedHandler += HideLoadingIndicatorAndActivateTheScroll;
            _scoreboardWebView.SetWebViewClient(_webViewClient);
            // Draws the web view on a hardware layer and turns plugin support on.
            _scoreboardWebView.SetLayerType(LayerType.Hardware, null);
            _scoreboardWebView.Settings.SetPluginState(WebSettings.PluginState.On);

            _marketList = view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_flat_live_match_list);

            if (_marketList != null)
            {
                // Base class defaults go first, and the settings on the next lines can override
                // them.
                SetRecycledViewDefaults(_marketList);

                _marketList.HasFixedSize = true;
                var layoutManager = new LinearLayoutManager(Activity);

                _marketList.SetLayoutManager(layoutManager);
                // The adapter gets the fragment's binding context and view model, so the rows bind
                // to the same SportLiveViewModel.
                var defaultAdapter = new SportRecyclerMatchAdapter((IMvxAndroidBindingContext)BindingContext, null, Activity, ViewModel);

                _marketList.Adapter = defaultAdapter;
            }

            // Starts the base class timer only when the fragment is visible.
            StartTimerIfIsVisible();
            AddOnScrollListenersMarkets();

            // Subscribed after the web view exists, because the handler needs it; the handler
            // still checks for null.
            if (_changeStreamingStateMessage == null)
                _changeStreamingStateMessage = _messenger.SubscribeOnMainThread<ChangeStreamingStateMessage>(OnChangeStreamingStateMessage);
            return view;
        }

        private void OnScrollToTop(object sender, EventArgs e)
        {
            // The event can come from the web client off the UI thread; RecyclerView returns
            // _marketList, so this moves the market list back to its first row, and the null
            // checks cover a destroyed view.
            UiHelper.RunOnUiThread(() =>
            {
                RecyclerView?.GetLayoutManager()?.ScrollToPosition(0);
            });
        }

        private void OnChangeStreamingStateMessage(ChangeStreamingStateMessage message)
        {
            // After CleanUp the web view is null, so messages that arrive late are ignored.
            if (_scoreboardWebView == null)
                return;
            // States other than Pause and Play make no call.
            switch (message.State)
            {
                case StreamingState.Pause:
                    _scoreboardWebView.EvaluateJavascript("sportWebAppDriver.broadcast('pauseIfNeeded');", null);
                    break;
                case StreamingState.Play:
                    _scoreboardWebView.EvaluateJavascript("sportWebAppDriver.broadcast('playIfNeeded');", null);
                    break;
            }
        }

        private void OnStreamingFocusChanged(object sender, EventArgs e)
        {
            if (e is StreamingFocusEventArgs args)
            {
                // True turns rotation on and false turns it off again, so the screen can rotate
                // only while the stream has focus.
                RotationHelper.SetRotationEnabled(args.HasFocus, Activity);
            }
        }

        private void OnVideoCurrentlyRunningChanged(object sender, EventArgs e)
        {
            if (e is VideoCurrentlyRunningEventArgs args)
            {
                SportLiveViewModel.IsVideoCurrentlyRunning = args.IsRunning;
            }
        }

        private void OnAppInBackgroundMessage(AppInBackgroundMessage obj)
        {
            // Stops the scoreboard's refresh in the background; OnAppInForegroundMessage turns it
            // back on with true.
            _scoreboardWebView?.EvaluateJavascript("sportWebAppDriver.broadcast('activateScoreboardRefresh', false);", null);
        }

        private void OnAppInForegroundMessage(AppInForegroundMessage obj)
        {
            _scoreboardWebView?.EvaluateJavascript("sportWebAppDriver.broadcast('activateScoreboardRefresh', true);", null);
        }

        private void HideLoadingIndicatorAndActivateTheScroll(object sender, EventArgs args)
        {
            var sizeArgs = args as WebViewSizeChangedEventArgs;
            // A missing argument counts as height 0; for example a height of 40 returns at once,
            // while 600 marks the scoreboard loaded, turns on collapsing and hides the loaders.
            // Repeated size changes run the same steps again with the same result.
            if ((sizeArgs != null ? sizeArgs.Height : 0) < 100)
                return;
            SportLiveViewModel.ScoreboardWebviewLoaded = true;
            _scrollListenerScoreboardCollapseOn.IsCollapseExpandEnabled = true;
            _imageLoader.Visibility = ViewStates.Gone;
            _loader.Visibility = ViewStates.Gone;
        }

        private void AddOnScrollListenersMarkets()
        {

            // adding the scroll listeners for the recyclerviews which hold the markets
            if (_marketList != null)
            {
                // Removing first keeps the listener from being added twice when this runs on a
                // recreated view.
                _marketList.RemoveOnScrollListener(_scrollListenerScoreboardCollapseOn);
                _marketList.AddOnScrollListener(_scrollListenerScoreboardCollapseOn);
            }
        }

        #endregion

        /// <summary>
        /// The cast throws if ViewModel is of another type; a null ViewModel gives null.
        /// </summary>
        public SportLiveViewModel SportLiveViewModel => (SportLiveViewModel)ViewModel;

        public override MvxRecyclerViewWithScrollControl RecyclerView => _marketList;

        /// <summary>
        /// Each token is unsubscribed, disposed and set to null so the next OnCreateView subscribes
        /// afresh.
        /// </summary>
        public override void OnDestroyView()
        {
            if (_onAppInBackgroundMessage != null)
            {
                _messenger.Unsubscribe<AppInBackgroundMessage>(_onAppInBackgroundMessage);
                _onAppInBackgroundMessage.DisposeIfDisposable();
                _onAppInBackgroundMessage = null;
            }

            if (_onAppInForegroundMessage != null)
            {
                _messenger.Unsubscribe<AppInForegroundMessage>(_onAppInForegroundMessage);
                _onAppInForegroundMessage.DisposeIfDisposable();
                _onAppInForegroundMessage = null;
            }

            if (_changeStreamingStateMessage != null)
            {
                _messenger.Unsubscribe<ChangeStreamingStateMessage>(_changeStreamingStateMessage);
                _changeStreamingStateMessage.DisposeIfDisposable();
                _changeStreamingStateMessage = null;
            }

            // Destroys the web view with the view, so a recreated view builds a new one in
            // OnCreateViewInner.
            CleanUp();
            // remove onScrollListeners
            _marketList?.RemoveOnScrollListener(_scrollListenerScoreboardCollapseOn);
            base.OnDestroyView();
        }

        /// <summary>
        /// Clears the bound URL, destroys the web view and drops both references; because the
        /// fields become null, a second call from Dispose does nothing.
        /// </summary>
        private void CleanUp()
        {
            if (_scoreboardWebView != null)
            {
                _scoreboardWebView.SourceUrl = string.Empty;
                _scoreboardWebView.Destroy();
                _scoreboardWebView = null;
            }

            _webViewClient = null;
        }
    }
}
