/*
 * Hosts a web view bound to the grids web view model and connects it to the app. OnCreateView
 * exposes a JavaScript interface backed by the messenger, points the view at the app data
 * directory, and installs a client whose load event marks the view model as loaded. On each
 * visibility change from the view model, a SwipeActivationMessage is published: while visible it
 * carries the interface's swipe flag, while hidden it enables swiping. Pause and resume are
 * forwarded to the web view. CleanUp, run from OnDestroyView or Dispose, detaches the handlers and
 * destroys the web view.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using MvvmCross.Plugins.Messenger;
using Sport.AppAndroid.Core.Controls;
using Sport.AppAndroid.Core.Infrastucture;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [Register("sport.appandroid.core.views.SportGridsFragment")]
    [MvxViewFor(typeof(SportGridsViewModel))]
    [MvxOwnedViewModelFragment]
    public class SportGridsFragment : BaseFragment
    {
        private BindableWebView _webView;
        private SimpleViewClientWithInterceptor _webViewClient;
        private IMessenger _messenger;
        private SportJavascriptInterfaceAndroid _javascriptInterface;
        private bool _isDisposed;

        public SportGridsViewModel SportGridsViewModel
        {
            get { return (SportGridsViewModel)ViewModel; }
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _messenger = Mvx.Resolve<IMessenger>();

            View mainView = this.BindingInflate(Resource.Layout.sport_grids_layout, null);
            _webViewClient = new SimpleViewClientWithInterceptor();
            _webViewClient.WebViewLoaded -= OnWebViewClientOnWebViewLoaded;
            _webViewClient.WebViewLoaded += OnWebViewClientOnWebViewLoaded;
            _webView = mainView.FindViewById<BindableWebView>(Resource.Id.grids_colossus_webview);
            _javascriptInterface = new SportJavascriptInterfaceAndroid(_messenger);
            // Page scripts reach the interface object under the name androidSport.
            _webView.AddJavascriptInterface(_javascriptInterface, "androidSport");
            // The parent of FilesDir is the application's data directory.
            _webView.ActivityFileDirPath = Activity.FilesDir.ParentFile.Path;
            _webView.ViewModel = SportGridsViewModel.SportGridsWebViewModel;
            _webView.SetWebViewClient(_webViewClient);

            SportGridsViewModel.VisibilityChanged += OnVisibilityChanged;
            return mainView;
        }

        private void OnVisibilityChanged(object sender, EventArgs eventArgs)
        {
            // The cast throws if the view model raises the event with any other EventArgs type.
            SportGridVisibilityEventArgs args = (SportGridVisibilityEventArgs)eventArgs;
            bool isVisible = args.IsVisible;
            // While the grids are visible, swiping follows whatever the page last set through the
            // JavaScript interface. When hidden, swiping is enabled unconditionally.
            if (isVisible)
            {
                _messenger.Publish(new SwipeActivationMessage(this, _javascriptInterface.IsSwipeEnabled));
            }
            else
            {
                _messenger.Publish(new SwipeActivationMessage(this, true));
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            if (_webView != null)
            {
                _webView.OnResume();
            }
        }

        /// <summary>
        /// The web view is paused before the base pause runs, while OnResume resumes it only after
        /// the base resume.
        /// </summary>
        public override void OnPause()
        {
            if (_webView != null)
            {
                _webView.OnPause();
            }
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            CleanUp();
            base.OnDestroyView();
        }

        /// <summary>
        /// Each field is cleared after release, so a second call from Dispose after OnDestroyView
        /// skips the client and the web view. Removing the view model handler a second time has no
        /// effect.
        /// </summary>
        private void CleanUp()
        {
            SportGridsViewModel.VisibilityChanged -= OnVisibilityChanged;
            if (_webViewClient != null)
            {
                _webViewClient.WebViewLoaded -= OnWebViewClientOnWebViewLoaded;
                _webViewClient = null;
            }

            if (_webView != null)
            {
                _webView.Destroy();
                _webView = null;
            }
        }

        private void OnWebViewClientOnWebViewLoaded(object sender, EventArgs args)
        {
            // The load event from the client is the only place where the view model's
            // GridsWebviewLoaded flag is set.
            SportGridsViewModel.GridsWebviewLoaded = true;
        }

        protected override void Dispose(bool disposing)
        {
            // _isDisposed is set only after base.Dispose has run, so later Dispose calls return at
            // once.
            if (_isDisposed) return;

            if (disposing)
            {
                CleanUp();
            }

            base.Dispose(disposing);
            _isDisposed = true;
        }
    }
}
