/*
 * Contract for web view support. It covers loading URLs, filling a web view's local storage from a
 * view model and the context language, and attaching or detaching JavaScript bound to the view
 * model. It also covers setting and removing cookies for a target URL, applying web view settings,
 * and reporting whether the content loaded with network access. The two InitWebViewLocalStorage
 * overloads differ only in taking one Universes value or a list of them.
 */
using Android.Webkit;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Auth;
using Global.Core.ViewModels.Webview;
using System.Collections.Generic;
using Apps.Core.Infrastructure;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public interface IWebViewHelper
    {
        void ProtectedLoadUrl(string targetUrl, WebView webView);
        void InitWebViewLocalStorage(BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage, IContextLanguage contextLanguage, Universes domainName);
        void InitWebViewLocalStorage(BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage, IContextLanguage contextLanguage, List<Universes> domainNames);
        void InitializeJavascriptFromViewModel(WebView webView, IWebViewLoading webViewLoading, BaseWebViewModel baseWebViewModel, IWebViewLocalStorage webViewLocalStorage);
        void DestroyJavascriptFromViewModel(WebView webView);
        void SetCookies(string webviewTargetUrl, IContextLanguage contextLanguage);
        void RemoveCookies();
        void InitializeWebviewSettings(WebView webView, bool verticalScrollBarEnabled = true, bool setAppCacheEnabled = false);
        bool IsWebViewLoadedWithNetwork();
    }
}
