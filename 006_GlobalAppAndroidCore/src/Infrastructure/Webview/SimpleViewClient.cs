/*
 * Routes the web view's navigation and serves some requests from inside the app. Links to mail,
 * phone and external addresses open a system chooser; other links are loaded back into the same
 * view through the web view helper, which also marks that in-app navigation has happened. A small
 * state machine fed by the link and page-start callbacks lets OnPageFinished raise WebViewLoaded
 * only for a load not interrupted by a redirect. Request interception answers favicon requests
 * with an empty body and sport translation requests with the locally held dictionary as JSON, and
 * leaves all other requests to the network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Webkit;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Exceptions;
using Global.Core.Domains.Translations;
using Global.Core.Helpers;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public class SimpleViewClient : WebViewClient
    {
        /// <summary>
        /// Last navigation event seen: a page start, or a link handled by ShouldOverrideUrlLoading.
        /// </summary>
        private enum State
        {
            Started,
            Redirect
        }

        private State _previousState;
        private readonly JsonHelper _jsonHelper = new JsonHelper();
        private IWebViewHelper _webViewHelper;
        private ITranslationService _translationService;
        /// <summary>
        /// Set on the first link loaded in-app and never reset here; subclasses read it to know the
        /// user has moved past the first page.
        /// </summary>
        protected bool HeaderShouldHaveBack = false;

        public event EventHandler WebViewLoaded;

        public SimpleViewClient()
        {
        }

        public SimpleViewClient(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Both services are resolved from the container on first use and then cached.
        /// </summary>
        private IWebViewHelper WebViewHelper => _webViewHelper ?? (_webViewHelper = Mvx.Resolve<IWebViewHelper>());
        private ITranslationService TranslationService => _translationService ?? (_translationService = Mvx.Resolve<ITranslationService>());

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            try
            {
                // Marks a redirect first, so a page that finishes after this link without a new
                // start does not raise WebViewLoaded.
                _previousState = State.Redirect;
                if (url.StartsWith("mailto:"))
                {
                    MailTo(url);
                    return true;
                }
                if (url.StartsWith("tel:"))
                {
                    var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(url));
                    var currentAct = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                    // A null title gives the system chooser its default title.
                    currentAct.StartActivity(Intent.CreateChooser(intent, (string)null));
                    return true;
                }
                if (UriHelper.IsExternalUri(url))
                {
                    var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    var currentAct = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                    currentAct.StartActivity(Intent.CreateChooser(intent, (string)null));
                    return true;
                }
                // Returning true below stops the WebView from loading the link itself; the load
                // goes through ProtectedLoadUrl instead.
                HeaderShouldHaveBack = true;
                WebViewHelper.ProtectedLoadUrl(url, view);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // On any failure, including a null url, returning false lets the WebView load the
                // link on its own.
                return false;
            }
        }

        private static void MailTo(string url)
        {
            try
            {
                MailTo mail = Android.Net.MailTo.Parse(url);
                Intent intent = new Intent(Intent.ActionSend);
                intent.PutExtra(Intent.ExtraEmail, new string[] { mail.To });
                intent.PutExtra(Intent.ExtraText, mail.Body);
                intent.PutExtra(Intent.ExtraSubject, mail.Subject);
                intent.PutExtra(Intent.ExtraCc, mail.Cc);
                // The message/rfc822 type narrows the chooser to apps that handle email.
                intent.SetType("message/rfc822");
                var currentAct = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                currentAct.StartActivity(Intent.CreateChooser(intent, (string)null));
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            _previousState = State.Started;
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Trace: a load starts (Started) and finishes, so the event fires. If a link is
            // handled mid-load, the state becomes Redirect and that finish is ignored until the
            // new page starts.
            if (_previousState != State.Started) return;
            WebViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        private static bool CreateWebResponseForFavIcon(string urlString, out WebResourceResponse webResourceResponse)
        {
            webResourceResponse = null;

            // Any URL containing favicon gets an empty body, so the icon is never fetched.
            if (!urlString.Contains("favicon")) return false;

            webResourceResponse = new WebResourceResponse("application/json; charset=UTF-8", null, Stream.Null);
            return true;
        }

        private bool CreateWebResourceResponseWithSportTranslations(string urlString, out WebResourceResponse webResourceResponse)
        {
            webResourceResponse = null;

            var universeString = Universes.sport.ToString();

            // The caller lowercases the URL, so this matches any URL holding both translations and
            // the sport universe name, anywhere and in any case.
            if (!urlString.Contains("translations") || !urlString.Contains(universeString))
                return false;

            var dictionaryTranslations = TranslationService.GetDictionary(Universes.sport);

            // A missing dictionary or empty JSON returns false, which lets the request go to the
            // network.
            if (dictionaryTranslations == null)
                return false;

            var translations = _jsonHelper.SerializeObject(dictionaryTranslations);

            if (string.IsNullOrEmpty(translations))
                return false;

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(translations);
            return CreateWebResourceResponseFromStream(byteArray, out webResourceResponse);
        }

        protected bool CreateWebResourceResponseFromStream(byte[] byteArray, out WebResourceResponse webResourceResponse)
        {
            MemoryStream ms = new MemoryStream(byteArray);

            // The headers allow any origin and the x-client request header, so a page script on
            // another origin may read this response.
            webResourceResponse = new WebResourceResponse("application/json; charset=UTF-8", null, ms)
            {
                ResponseHeaders = new Dictionary<string, string> { { "Access-Control-Allow-Origin", "*" }, { "Access-Control-Allow-Headers", "x-client" } }
            };
            return true;
        }

        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            if (request?.Url == null)
                return base.ShouldInterceptRequest(view, request);

            try
            {
                // Lowercased once here; both matchers below rely on it.
                var urlString = request.Url.ToString().ToLower();

                if (CreateWebResponseForFavIcon(urlString, out WebResourceResponse webResourceResponse))
                    return webResourceResponse;

                if (CreateWebResourceResponseWithSportTranslations(urlString, out webResourceResponse))
                    return webResourceResponse;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

            // Reached when neither matcher applies or one of them threw; the request then goes to
            // the network as usual.
            return base.ShouldInterceptRequest(view, request);
        }

        [Obsolete("deprecated")]
        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, string url)
        {
            // Older Android versions call only this string overload. There a sport translation URL
            // gets an empty body rather than the dictionary, and the match is case-sensitive.
            if (url.Contains("translations") && url.Contains("sport"))
            {
                var stream = Stream.Null;
                var response = new WebResourceResponse("application/json; charset=UTF-8", null, stream);
                return response;
            }
            return base.ShouldInterceptRequest(view, url);
        }
    }
}
