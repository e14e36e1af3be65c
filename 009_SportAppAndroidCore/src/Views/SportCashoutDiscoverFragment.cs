/*
 * Shows cash-out discovery HTML supplied by the view model in a web view that can play video
 * inline or full screen. When the view model raises LoadContentCompleted, the content page is
 * cached and its first detail's text is loaded as HTML; OnResume reloads that cached page because
 * OnPause blanks the web view. OnResume also finds the small betting slip fragment, gives it a new
 * view model and hides it. OnDestroyView tears down the web view, unsubscribes both events and
 * drops the held view, so the next OnCreateView inflates again.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.Infrastructure;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.ViewModels.CashOut;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportCashoutDiscoverViewModel))]
    [Register("sport.appandroid.core.views.SportCashoutDiscoverFragment")]
    public class SportCashoutDiscoverFragment : BaseWebView
    {
        /// <summary>
        /// Built in OnCreateView with the small and full-size video layouts; OnDestroyView calls
        /// OnHideCustomView on it to leave any full-screen video.
        /// </summary>
        private VideoWebChromeClient _videoWebChromeClient;
        private SportBettingSlipSmallModeFragment _bettingSlipSmallFrag;

        private SportCashoutDiscoverViewModel CashoutDiscoverViewModel => (SportCashoutDiscoverViewModel)ViewModel;

        /// <summary>
        /// Cached by OnLoadContentCompleted so that OnResume can reload the page after OnPause has
        /// blanked it; null until content first loads.
        /// </summary>
        private Global.Core.Domains.Content.ContentPage _contentPage;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The inflated view is kept until OnDestroyView releases it, so inflation only happens
            // when no view is held.
            if (_view == null)
                _view = base.OnCreateView(inflater, container, savedInstanceState);

            // Remove-then-add keeps one subscription for each event when the view is created
            // again.
            WebViewClient.WebViewLoaded -= _webViewClient_WebViewLoaded;
            WebViewClient.WebViewLoaded += _webViewClient_WebViewLoaded;

            CashoutDiscoverViewModel.LoadContentCompleted -= OnLoadContentCompleted;
            CashoutDiscoverViewModel.LoadContentCompleted += OnLoadContentCompleted;

            //Required to most version of webview fullscreen issue.
            WebView.SetLayerType(LayerType.Hardware, null);

            // JavaScript is switched on here and off again in OnDestroyView.
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.SetPluginState(WebSettings.PluginState.On);

            var fullSizeVideoLayout = _view.FindViewById<RelativeLayout>(Resource.Id.fullSizeVideoLayout);
            var smallSizeVideoLayout = _view.FindViewById<RelativeLayout>(Resource.Id.smallSizeVideoLayout);
            _videoWebChromeClient = new VideoWebChromeClient(smallSizeVideoLayout, fullSizeVideoLayout);
            WebView.SetWebChromeClient(_videoWebChromeClient);

            RotationHelper.SetRotationEnabled(true, Activity);

            return _view;
        }

        private void OnLoadContentCompleted(object sender, EventArgs eventArgs)
        {
            _contentPage = CashoutDiscoverViewModel.ContentPage;
            
            LoadPage();
        }

        private void LoadPage()
        {
            // Only the first detail's Text is shown; a missing page or an empty detail list loads
            // an empty document.
            var htmlResource = _contentPage?.ContentPageDetails != null && _contentPage.ContentPageDetails.Any()
                ? _contentPage.ContentPageDetails.First().Text
                : string.Empty;
                        
            // The data is passed as plain UTF-8 HTML so it is not treated as URL-encoded.
            WebView.LoadDataWithBaseURL(null, htmlResource, "text/html", "utf-8", null);
        }

        public override void OnDestroyView()
        {
            // Base teardown runs first; the steps below then release this fragment's own web view
            // resources and subscriptions.
            base.OnDestroyView();
            _videoWebChromeClient?.OnHideCustomView();
            if (WebView != null)
            {
                // Blanks the page and detaches JavaScript and the chrome client before the WebView
                // reference is dropped.
                WebView.LoadUrl(string.Empty);
                WebView.Settings.JavaScriptEnabled = false;
                WebView.Settings.Dispose();
                WebView.SetWebChromeClient(null);
                WebView = null;
            }

            if (WebViewClient != null)
            {
                WebViewClient.WebViewLoaded -= _webViewClient_WebViewLoaded;
            }

            if (CashoutDiscoverViewModel != null)
            {
                CashoutDiscoverViewModel.LoadContentCompleted -= OnLoadContentCompleted;
            }

            // Clearing _view makes the next OnCreateView inflate a fresh layout.
            _view = null;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Expects the fragment manager to hold a SportBettingSlipSmallModeFragment at this id;
            // a missing fragment fails at the ViewModel assignment, and a fragment of another type
            // fails the cast.
            _bettingSlipSmallFrag = (SportBettingSlipSmallModeFragment)FragmentManager.FindFragmentById(Resource.Id.sport_bs_small_frag);
            // Each resume builds a new view model from services resolved from the Mvx container.
            _bettingSlipSmallFrag.ViewModel = new BettingSlipSmallModeViewModel(Mvx.Resolve<IBettingSlipService>(), Mvx.Resolve<global::Apps.Core.Infrastructure.IMessenger>());
            _bettingSlipSmallFrag.View.Visibility = ViewStates.Gone;

            if (_contentPage != null)
            {
                LoadPage();
            }            
        }

        public override void OnPause()
        {
            base.OnPause();
            // Replaces the page while paused; OnResume reloads it from _contentPage.
            WebView?.LoadUrl(string.Empty);            
        }

        protected override void InflateView()
        {
            // Binding-inflates the layout and picks out the web view and progress bar that the
            // rest of the fragment uses.
            _view = this.BindingInflate(Resource.Layout.sport_discover_cashout_layout, null);
            WebView = _view.FindViewById<CustomWebView>(Resource.Id.discover_cashout_webview);
            ProgressBar = _view.FindViewById<ProgressBar>(Resource.Id.discover_cashout_progressBar);
        }

        private void _webViewClient_WebViewLoaded(object sender, EventArgs e)
        {
            // Forwards the web client's loaded event to the base ViewContentLoading.
            base.ViewContentLoading();
        }
    }
}
