/*
 * Extends the web view client so that, once the user has followed a link inside the page, every
 * intercepted resource request tells the owning web view its page is changing before falling
 * through to the base interception.
 */
using System;
using Android.Webkit;
using Global.Core.Infrastructure.Ui;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public class SimpleViewClientWithInterceptor : SimpleViewClient
    {
        private readonly IWebView _webView;

        public SimpleViewClientWithInterceptor()
        {
        }

        public SimpleViewClientWithInterceptor(IWebView webView)
        {
            _webView = webView;
        }

        public SimpleViewClientWithInterceptor(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // Fires for every resource request of each page after the first in-app link, not once
            // per page; without a web view nothing is signalled.
            if (_webView != null && HeaderShouldHaveBack)
            {
                _webView.PageChanging();
            }

            return base.ShouldInterceptRequest(view, request);
        }
    }
}
