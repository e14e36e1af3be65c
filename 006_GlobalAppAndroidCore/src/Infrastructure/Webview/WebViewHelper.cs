/*
 * Shared helpers that prepare an Android WebView to host the app's web pages. They load URLs only
 * when the network is connected and otherwise show a translated message. They write the page's
 * bootstrap context, tokens, launcher flag and per-universe translations into its local storage,
 * set site and language cookies after emptying the domain's cookies, and expose two JavaScript
 * bridges named Android and androidLocalStorage. They also apply the WebView settings those
 * features need. Callers run storage, cookies and bridges in that order.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Infrastructure.Ui;
using System.Collections.Generic;
using Apps.Core.WebApi;
using AppAndroid.Core.Infrastructure;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.PlatformServices.AppAndroid;
using Global.Core.ViewModels.Webview;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public class WebViewHelper : IWebViewHelper
    {
        private readonly INetworkConnectionService _networkConnectionService;
        private readonly IDefaultTranslationProvider _defaultTranslations;
        private readonly JsonHelper _jsonHelper;
        private readonly IErrorHandler _errorHandler;
        private readonly ITranslationService _translationService;
        /// <summary>
        /// Replaced on every InitializeJavascriptFromViewModel call, so the Android bridge points
        /// at the current view model.
        /// </summary>
        private JavascriptInterfaceAndroid _javascriptInterfaceAndroid;
        /// <summary>
        /// Created once and reused until DestroyJavascriptFromViewModel clears it, so it keeps the
        /// storage object from the first call.
        /// </summary>
        private WebViewLocalStorageJavaScriptInterface _localStorageJavaScriptInterface;

        public WebViewHelper(INetworkConnectionService networkConnectionService
            , IDefaultTranslationProvider defaultTranslations
            , IErrorHandler errorHandler, ITranslationService translationService)
        {
            _errorHandler = errorHandler;
            _translationService = translationService;
            _networkConnectionService = networkConnectionService;
            _defaultTranslations = defaultTranslations;
            _jsonHelper = new JsonHelper();
        }

        public void ProtectedLoadUrl(string targetUrl, Android.Webkit.WebView webView)
        {
            try
            {
                // A null view or an empty URL is ignored without error.
                if (webView == null || string.IsNullOrEmpty(targetUrl)) return;

                if (_networkConnectionService.IsNetworkConnectedIfNotThenDisplay())
                {
                    // javascript: URLs passed here take the same path, so such scripts run only
                    // when the network is connected.
                    webView.LoadUrl(targetUrl);
                }
                else
                {
                    var translation = _defaultTranslations.Get().NetworkIsMandatoryForFirstLaunch;
                    // When offline, the view shows a minimal HTML page holding the translated
                    // network-required text instead of the target.
                    webView.LoadData(string.Format("<html><head></head><body><span style='font-family: HelveticaNeue'>{0}</span></body></html>", translation),
                        "text/html; charset=UTF-8", null);
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public bool IsWebViewLoadedWithNetwork()
        {
            // Reports the current connection, not how the page was actually loaded.
            return _networkConnectionService.IsConnected();
        }

        public void DestroyJavascriptFromViewModel(Android.Webkit.WebView webView)
        {
            try
            {
                if (webView != null)
                {
                    // These names must match the ones added in InitializeJavascriptFromViewModel.
                    webView.RemoveJavascriptInterface("Android");
                    webView.RemoveJavascriptInterface("androidLocalStorage");
                }

                _javascriptInterfaceAndroid = null;
                _localStorageJavaScriptInterface = null;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void InitializeJavascriptFromViewModel(Android.Webkit.WebView webView, IWebViewLoading webViewLoading, BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage)
        {
            try
            {
                // A fresh bridge is built on each call, bound to the given view model and loading
                // object.
                _javascriptInterfaceAndroid = new JavascriptInterfaceAndroid(baseWebViewModel, webViewLoading);
                try
                {
                    if (webView != null)
                    {
                        // Removing first keeps one object per name. The WebView exposes added
                        // objects only to pages loaded after the call, so a page already shown
                        // needs a reload to see them.
                        webView.RemoveJavascriptInterface("Android");
                        webView.AddJavascriptInterface(_javascriptInterfaceAndroid, "Android");
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                if (_localStorageJavaScriptInterface == null)
                {
                    _localStorageJavaScriptInterface = new WebViewLocalStorageJavaScriptInterface(webViewLocalStorage);
                }

                // Each bridge has its own try, so a failure on one still lets the other be added.
                try
                {
                    if (webView != null)
                    {
                        webView.RemoveJavascriptInterface("androidLocalStorage");
                        webView.AddJavascriptInterface(_localStorageJavaScriptInterface, "androidLocalStorage");
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void InitWebViewLocalStorage(BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage, IContextLanguage contextLanguage, Universes universes)
        {
            // Wraps the single universe in a list for the overload below.
            InitWebViewLocalStorage(baseWebViewModel, webViewLocalStorage, contextLanguage, new List<Universes>() { universes });
        }

        public void InitWebViewLocalStorage(BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage, IContextLanguage contextLanguage, List<Universes> universes)
        {
            try
            {
                // Context, tokens and the launcher flag are rewritten on every call; translations
                // are written only when they are missing for the current language.
                SetHeaders(baseWebViewModel, webViewLocalStorage);
                SetFlagNotLauncher(webViewLocalStorage);

                foreach (var universe in universes)
                {
                    try
                    {
                        // A null language makes GetLanguageCode throw here; the per-universe catch
                        // reports it and moves on to the next universe.
                        if (AreTranslationAlreadyHere(webViewLocalStorage, universe, GetLanguageCode(contextLanguage)))
                        {
                            // Stored translations are left as they are, so a changed dictionary
                            // for the same language and universe is not rewritten.
                            continue;
                        }

                        PushTranslationForDomainInLocalStorage(webViewLocalStorage, contextLanguage, universe);
                    }
                    catch (Exception ex)
                    {
                        _errorHandler.Handle(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void SetCookies(string webviewTargetUrl, IContextLanguage contextLanguage)
        {
            try
            {
                // Runs before the checks below, so with a null language the host's earlier cookies
                // are still emptied and no new ones are set.
                RemoveCookiesForDomain(webviewTargetUrl);
                if (string.IsNullOrEmpty(webviewTargetUrl)) return;
                if (contextLanguage == null || contextLanguage.Language == null) return;

                // For example, a language code of fr gives the cookie GSLanguage=fr on the target
                // URL.
                CookieManager.Instance.SetCookie(webviewTargetUrl, $"GSSite={contextLanguage.Language.SiteCode}");
                CookieManager.Instance.SetCookie(webviewTargetUrl, $"GSLanguage={contextLanguage.Language.LanguageCode}");
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void RemoveCookies()
        {
            try
            {
                // Only session cookies are removed; API levels below 21 lack RemoveSessionCookies,
                // so they use the older call.
                if ((int)Build.VERSION.SdkInt < 21)
                {
                    CookieManager.Instance.RemoveSessionCookie();
                }
                else
                {
                    CookieManager.Instance.RemoveSessionCookies(null);
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void RemoveCookiesForDomain(string webviewTargetUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(webviewTargetUrl)) return;
                CookieManager cookieManager = CookieManager.Instance;
                // An invalid URL makes Uri throw, and the error goes to the error handler.
                string urlDomain = new Uri(webviewTargetUrl).Host;

                if ((int)Build.VERSION.SdkInt < 11)
                {
                    if (urlDomain.StartsWith(".")) urlDomain = urlDomain.Substring(1);
                }

                var cookies = cookieManager.GetCookie(urlDomain);

                if (!string.IsNullOrEmpty(cookies))
                {
                    // Trace: a header of a=1; b=2 splits into a=1 and " b=2", and each name is
                    // written back with an empty value as a=; and " b=;". Cookies are emptied
                    // rather than deleted.
                    var splitCookies = cookies.Split(";".ToCharArray());
                    foreach (string cook in splitCookies)
                    {
                        string[] cookieParts = cook.Split("=".ToCharArray());
                        cookieManager.SetCookie(urlDomain, cookieParts[0] + "=;");
                    }
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        private static void SetFlagNotLauncher(IWebViewLocalStorage webViewLocalStorage)
        {
            if (webViewLocalStorage == null) return;

            webViewLocalStorage.RemoveItem("bootstrap-mode");
            // Tells the page it is not running in launcher mode; removing and then setting
            // replaces any older value.
            webViewLocalStorage.SetItem("bootstrap-mode", "{ \"isLauncher\": false }");
        }

        private void SetHeaders(BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage)
        {
            // Without a view model, the stored context and tokens stay as they were.
            if (baseWebViewModel == null) return;

            webViewLocalStorage.RemoveItem("bootstrap-context");
            var context = baseWebViewModel.GenerateContext();
            webViewLocalStorage.SetItem("bootstrap-context", context);

            webViewLocalStorage.RemoveItem("bootstrap-tokens");
            webViewLocalStorage.SetItem("bootstrap-tokens", baseWebViewModel.GenerateToken());
        }

        private void PushTranslationForDomainInLocalStorage(IWebViewLocalStorage webViewLocalStorage, IContextLanguage contextLanguage, Universes universe)
        {
            if (webViewLocalStorage == null) return;
            if (contextLanguage?.Language?.LanguageCode == null) return;

            var languageCode = GetLanguageCode(contextLanguage);
            var dictionary = _translationService.GetDictionary(universe);

            // With no dictionary, no key is added either, so the next call tries this universe
            // again.
            if (dictionary == null)
                return;

            var universeShortName = universe.GetUniverseStringNameFromEnum();
            // The key is added to the list already stored, e.g. ["fr.global"] gives
            // ["fr.global","fr.sport"], so the page finds every universe pushed.
            var translationsKeys = webViewLocalStorage.GetItem("gb.translations.keys");
            webViewLocalStorage.SetItem("gb.translations.keys", string.IsNullOrEmpty(translationsKeys) ? $"[\"{languageCode}.{universeShortName}\"]" : translationsKeys.TrimEnd(']') + $",\"{languageCode}.{universeShortName}\"]");
            // For example, language fr and universe global write gb.translations.data.fr.global
            // holding {"key":"fr.global", "value":<dictionary JSON>}.
            webViewLocalStorage.SetItem($"gb.translations.data.{languageCode}.{universeShortName}", $"{{\"key\":\"{languageCode}.{universeShortName}\", \"value\":{_jsonHelper.SerializeObject(dictionary)}}}");
        }

        private string GetLanguageCode(IContextLanguage contextLanguage)
        {
            // Lowercased so keys match however the code is cased, e.g. FR becomes fr; this throws
            // on a null language.
            return contextLanguage.Language.LanguageCode.ToLower();
        }

        private bool AreTranslationAlreadyHere(IWebViewLocalStorage webViewLocalStorage, Universes universe, string languageCode)
        {
            var translationsKeys = webViewLocalStorage.GetItem("gb.translations.keys");
            // No stored list means nothing has been pushed yet.
            if (string.IsNullOrEmpty(translationsKeys)) return false;

            // Matches the key wherever it stands in the list written by
            // PushTranslationForDomainInLocalStorage.
            if (translationsKeys.Contains(string.Format("\"{0}.{1}\"", languageCode, universe.GetUniverseStringNameFromEnum())))
            {
                return true;
            }
            return false;
        }

        public void InitializeWebviewSettings(Android.Webkit.WebView webView, bool verticalScrollBarEnabled = true, bool setAppCacheEnabled = false)
        {
            try
            {
                if (webView == null) return;

                webView.SetLayerType(LayerType.Software, null);
                webView.Settings.CacheMode = Android.Webkit.CacheModes.Default;
                // App cache stays off unless the caller asks for it.
                webView.Settings.SetAppCacheEnabled(setAppCacheEnabled);
                // The bridges rely on JavaScript being enabled, and the page's local storage
                // relies on DOM storage.
                webView.Settings.JavaScriptEnabled = true;
                // The suffix is appended to the current string, so each call on the same view adds
                // it again.
                webView.Settings.UserAgentString += "@NativeAppAndroid";
                webView.Settings.DomStorageEnabled = true;
                webView.Settings.DatabaseEnabled = true;
                webView.VerticalScrollBarEnabled = verticalScrollBarEnabled;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
