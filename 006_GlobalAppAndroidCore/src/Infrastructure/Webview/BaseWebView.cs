/*
 * Keeps a web page screen's browser state tied to the app's session. When the view is created it
 * fills the page's local storage, cookies and JavaScript bridges through the web view helper, and
 * subscribes on the main thread to log-out, log-in, registration, language and connectivity
 * messages. Each handler reruns that setup, and all but registration then reload the page so the
 * new storage and bridges apply. Connectivity reloads only a page first shown without network.
 * OnDestroy disposes all five subscriptions and clears the messenger so that a later OnCreateView
 * subscribes again.
 */
using System;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Global.Core.Domains.Auth;
using Global.Core.Events;
using Global.Core.ViewModels.Webview;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Localization;
using Android.OS;
using Android.Views;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore.Plugins;
using Apps.Core.Infrastructure.Data;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public abstract class BaseWebView : SimpleBaseWebView<BaseWebViewModel>
    {
        #region Members

        /// <summary>
        /// Null until OnCreateView subscribes, so it also acts as the flag that the subscriptions
        /// are live.
        /// </summary>
        private IMessenger _messenger;
        /// <summary>
        /// The view model last used to fill storage; comparing it with ViewModel stops a repeated
        /// OnCreateView from rewriting storage for the same model. OnDestroy leaves it set.
        /// </summary>
        private BaseWebViewModel _baseWebViewModel;
        private IDisposable _loggedOutToken;
        private IDisposable _loggedInToken;
        private IDisposable _registerInToken;
        private IDisposable _languageChanged;
        private IDisposable _connectivityChangedSubscription;

        #endregion

        #region Handler private

        public void ConnectivityChangedWebView(ConnectivityChanged obj)
        {
            CheckWebViewNetworkConnectivity(obj.IsConnected);
        }

        public void CheckWebViewNetworkConnectivity(bool isConnected)
        {
            // Reloads only a page first shown offline, by clearing the loaded and loading flags and
            // rerunning OnResume.
            if (isConnected && !IsWebViewLoadedWithNetwork)
            {
                IsWebViewLoaded = false;
                IsWebViewLoading = false;
                // Calls the base class OnResume directly, so any OnResume override in a subclass
                // is not run here.
                base.OnResume();
            }
        }

        public void LogoutHandler(LoggedOut message)
        {
            try
            {
                // The page's own log-out function runs first, while the old storage is still in
                // place; storage is then rewritten and the page reloaded.
                WebViewHelper.ProtectedLoadUrl("javascript:loggedoutfromapp()", WebView);

                InitWebViewLocalStorage();

                ReloadPage();
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                return;
            }
        }

        public void LanguageChangedHandler(Apps.Core.Infrastructure.Messages.LanguageChanged languageChanged)
        {
            InitWebViewLocalStorage();

            ReloadPage();
        }

        /// <summary>
        /// Registration refreshes storage but does not reload the page, unlike log-in and log-out.
        /// </summary>
        public void RegisterHandler(RegisterIn message)
        {
            InitWebViewLocalStorage();
        }

        public void LoginHandler(LoggedIn message)
        {
            InitWebViewLocalStorage();
            ReloadPage();
        }

        #endregion

        /// <summary>
        /// The page gets the app's storage, cookies and bridges before it first loads, and is kept in
        /// step with log-in, log-out, registration, language and connectivity while the screen lives.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            if (_baseWebViewModel != ViewModel)
            {
                _baseWebViewModel = ViewModel;
                InitWebViewLocalStorage();
            }
            if (_messenger == null)
            {
                _messenger = Mvx.Resolve<IMessenger>();
                _loggedOutToken = _messenger.SubscribeOnMainThread<LoggedOut>(LogoutHandler);
                _loggedInToken = _messenger.SubscribeOnMainThread<LoggedIn>(LoginHandler);
                _registerInToken = _messenger.SubscribeOnMainThread<RegisterIn>(RegisterHandler);
                _languageChanged = _messenger.SubscribeOnMainThread<Apps.Core.Infrastructure.Messages.LanguageChanged>(LanguageChangedHandler);
                _connectivityChangedSubscription = _messenger.SubscribeOnMainThread<ConnectivityChanged>(ConnectivityChangedWebView);
            }
            return view;
        }

        public override void OnDestroy()
        {
            _loggedOutToken?.Dispose();
            _loggedInToken?.Dispose();
            _registerInToken?.Dispose();
            _languageChanged?.Dispose();
            _connectivityChangedSubscription?.Dispose();
            _messenger = null;
            base.OnDestroy();
        }

        protected virtual void InitWebViewLocalStorage()
        {
            try
            {
                // Both services come from the MvvmCross container; if either can't be resolved,
                // none of the three steps below runs and the error is only logged.
                var contextLanguage = Mvx.Resolve<IUserContext>();
                var localStorage = Mvx.Resolve<IWebViewLocalStorage>();

                // Order: storage first, then site and language cookies for the target URL, then
                // the JavaScript bridges bound to the current view model.
                WebViewHelper.InitWebViewLocalStorage(ViewModel, localStorage, contextLanguage, Universes.@global);

                WebViewHelper.SetCookies(WebviewTargetUrl, contextLanguage);

                WebViewHelper.InitializeJavascriptFromViewModel(WebView, this, ViewModel, localStorage);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
