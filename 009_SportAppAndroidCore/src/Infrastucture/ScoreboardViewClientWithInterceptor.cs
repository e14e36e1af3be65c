using System;
using System.Collections.Generic;
using Android.Net;
using Android.Runtime;
using Android.Webkit;
using AndroidNetUri = Android.Net.Uri;
using Global.AppAndroid.Core.Infrastructure.Webview;

using Sport.Apps.Core.ViewModels;
using System.Threading.Tasks;

using System.Text;

namespace Sport.AppAndroid.Core.Infrastucture
{
    public class ScoreboardViewClientWithInterceptor : SimpleViewClientWithInterceptor
    {

        #region Interceptor
        /// <summary>
        /// Source of URL fragments and content producers; it is null after disposal or when built
        /// through the runtime constructor, and interception is then off.
        /// </summary>
        private IInterceptingViewModel _slv;
        #endregion
        private bool _disposed = false;

        public event EventHandler StreamingFocusChanged;
        public event EventHandler VideoCurrentlyRunningChanged;
        public event EventHandler ScrollToTop;

        public ScoreboardViewClientWithInterceptor(IInterceptingViewModel slv)
        {
            _slv = slv;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (!url.StartsWith("xam://"))
                return false;

            // Each event fires only when its own parameter is present, so a URL carrying just
            // scrollToTop raises only ScrollToTop, and several parameters raise several events in
            // a fixed order.
            var urlQuerySanitizer = new UrlQuerySanitizer(url);

            var streamingFocus = urlQuerySanitizer.HasParameter("isStreamingVisible")
                ? urlQuerySanitizer.GetValue("isStreamingVisible")
                : null;

            var videoCurrentlyRunning = urlQuerySanitizer.HasParameter("isVideoCurrentlyRunning")
                ? urlQuerySanitizer.GetValue("isVideoCurrentlyRunning")
                : null;

            var scrollToTop = urlQuerySanitizer.HasParameter("scrollToTop")
                ? urlQuerySanitizer.GetValue("scrollToTop")
                : null;

            if (streamingFocus != null)
            {
                OnStreamingFocusChanged(streamingFocus);
            }

            if (videoCurrentlyRunning != null)
            {
                OnVideoCurrentlyRunningChanged(videoCurrentlyRunning);
            }

            if (scrollToTop != null)
            {
                OnScrollToTop();
            }

            return true;
        }

        void OnScrollToTop()
        {
            if (ScrollToTop != null)
                ScrollToTop(this, null);
        }

        private void OnVideoCurrentlyRunningChanged(string isVideoCurrentlyRunningString)
        {
            bool isVideoCurrentlyRunning;
            // TryParse leaves false on failure, so anything other than a case-insensitive "true"
            // reads as not running.
            bool.TryParse(isVideoCurrentlyRunningString, out isVideoCurrentlyRunning);

            if (VideoCurrentlyRunningChanged != null)
            {
                VideoCurrentlyRunningChanged(this, new VideoCurrentlyRunningEventArgs { IsRunning = isVideoCurrentlyRunning });
            }
        }

        private void OnStreamingFocusChanged(string isStreamingVisibleString)
        {
            bool isStreamingVisible;
            // Parsed the same way: only a case-insensitive "true" means the stream has focus.
            bool.TryParse(isStreamingVisibleString, out isStreamingVisible);

            if (StreamingFocusChanged != null)
            {
                StreamingFocusChanged(this, new StreamingFocusEventArgs { HasFocus = isStreamingVisible });
            }
        }

        /// <summary>
        /// Constructor the Android runtime uses to rewrap an existing Java instance; _slv stays
        /// null, so no requests are intercepted.
        /// </summary>
        public ScoreboardViewClientWithInterceptor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // The URL is lower-cased before matching, so matcher keys must themselves be lower
            // case to match.
            var urlString = request.Url.ToString().ToLower();

            WebResourceResponse customResponse;

            if (CreateWebResourceResponseWithDictionnary(urlString, out customResponse))
                return customResponse;

            return base.ShouldInterceptRequest(view, request);
        }

        /// <summary>
        /// Use to intercept the request for the view and serve the response from the dictionnary
        /// like js, css or images files
        /// </summary>
        /// <param name="urlString"></param>
        /// <param name="webResourceResponse"></param>
        /// <returns></returns>
        private bool CreateWebResourceResponseWithDictionnary(string urlString, out WebResourceResponse webResourceResponse)
        {
            webResourceResponse = null;

            if (_slv == null)
                return false;

            // Matching is by substring, in the dictionary's iteration order; a key "app.js" also
            // matches ".../myapp.js?v=2".
            foreach (KeyValuePair<string, Func<Task<string>>> pair in _slv.InterceptMatchers)
            {
                if (!urlString.Contains(pair.Key))
                    continue;

                var t_res = pair.Value();
                // Waits synchronously for the producer's task; a null task counts as no content,
                // and a faulted task throws out of ShouldInterceptRequest.
                var res = t_res?.Result;

                if (string.IsNullOrWhiteSpace(res))
                {
                    // Blank content ends the search, so later keys that also match are not tried
                    // and the request falls through to the base client.
                    break;
                }

                var responseBytes = Encoding.UTF8.GetBytes(res);

                // The text is served as UTF-8 bytes through the base class helper, whose result
                // becomes the return value.
                return CreateWebResourceResponseFromStream(responseBytes, out webResourceResponse);
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Stops the cleanup from running twice.
            if (_disposed)
                return;

            if (disposing)
            {
                _slv = null;
            }

            base.Dispose(disposing);

            _disposed = true;
        }
    }
}
