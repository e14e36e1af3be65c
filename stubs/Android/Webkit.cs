// Part of the Android host stand-in: Android.Webkit (web views, their clients, settings and cookies) and
// Android.Net (Uri, MailTo, UrlQuerySanitizer, ConnectivityManager).
// A web view runs no script: LoadUrl records the url, keeps the history and tells its WebViewClient that the
// page started, asks it whether to intercept the request, else fetches the page from its server, and tells it
// that the page finished (on the UI loop); the device shows the page's text. Of what the site's scripts do, the
// part the server sees is done: a page is asked for with the cookies of its host and, as their calls carry it,
// the app's token from the page's local storage bridge (androidLocalStorage "bootstrap-tokens") as X-CLIENT.
// AddJavascriptInterface keeps the objects by name; CallJavascriptInterface calls one of their
// [JavascriptInterface]/[Export] methods on a worker thread, as the page's own script would, once the page's
// form for that call (data-android="method") is sent, as its script sends it first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public interface IValueCallback : IJavaObject { void OnReceiveValue(Java.Lang.Object value); }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        string Method { get; }
        bool IsForMainFrame { get; }
        IDictionary<string, string> RequestHeaders { get; }
    }

    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, IDictionary<string, string> headers) { Url = Android.Net.Uri.Parse(url); RequestHeaders = headers ?? new Dictionary<string, string>(); }
        public Android.Net.Uri Url { get; }
        public string Method => "GET";
        public bool IsForMainFrame => true;
        public IDictionary<string, string> RequestHeaders { get; }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
        public string MimeType { get; set; }
        public string Encoding { get; set; }
        public Stream Data { get; set; }
        public IDictionary<string, string> ResponseHeaders { get; set; }
    }

    public enum CacheModes { Default = -1, NoCache = 2, CacheElseNetwork = 1, CacheOnly = 3 }

    public class WebSettings : Java.Lang.Object
    {
        public sealed class PluginState : Java.Lang.Object
        {
            PluginState() { }
            public static readonly PluginState On = new PluginState(), OnDemand = new PluginState(), Off = new PluginState();
        }
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        /// <summary>
        /// Only stored: Send puts no User-Agent header on its requests, where Android's WebView
        /// sends this string as the User-Agent.
        /// </summary>
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 6.0) AppleWebKit/537.36 (KHTML, like Gecko) Mobile Safari/537.36";
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public void SetAppCacheEnabled(bool flag) { }
        public void SetPluginState(PluginState state) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        public WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => ShouldInterceptRequest(view, request.Url.ToString());
        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url) => null;
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public interface ICustomViewCallback : IJavaObject { void OnCustomViewHidden(); }
        public WebChromeClient() { }
        public WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnShowCustomView(View view, ICustomViewCallback callback) { }
        public virtual void OnHideCustomView() { }
    }

    public class WebView : Android.Widget.AbsoluteLayout
    {
        readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> _history = new List<string>();
        int _index = -1;
        WebViewClient _client = new WebViewClient();
        WebChromeClient _chrome = new WebChromeClient();

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        public WebSettings Settings { get; } = new WebSettings();
        public string Url => _index < 0 ? null : _history[_index];
        /// <summary>The page fetched from its server (null until it is, or when it could not be).</summary>
        public string Html { get; private set; }
        /// <summary>The text of the page's body, as it reads.</summary>
        public string PageText => Html == null ? null : Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(
            Regex.Replace(Html, "(?s)<head.*?</head>|<script.*?</script>", ""), "<[^>]*>", " ")), @"\s+", " ").Trim();
        /// <summary>The data given to LoadData (no page is fetched for it).</summary>
        public string Data { get; private set; }
        public int Progress { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsDestroyed { get; private set; }
        /// <summary>The scripts given to EvaluateJavascript, oldest first (none runs).</summary>
        public IList<string> EvaluatedScripts { get; } = new List<string>();
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => _interfaces;

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();
        public void SetWebChromeClient(WebChromeClient client) => _chrome = client ?? new WebChromeClient();
        public WebViewClient WebViewClient => _client;
        public WebChromeClient WebChromeClient => _chrome;

        public virtual void LoadUrl(string url) => LoadUrl(url, null);
        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            if (_index < _history.Count - 1) _history.RemoveRange(_index + 1, _history.Count - _index - 1);
            _history.Add(url);
            _index = _history.Count - 1;
            Data = null;
            Load(url, additionalHttpHeaders);
        }

        public void LoadData(string data, string mimeType, string encoding) => LoadDataWithBaseURL(null, data, mimeType, encoding, null);
        /// <summary>
        /// The encoding and historyUrl are ignored, and the history entry is baseUrl or "data:"
        /// plus the mime type, where Android records historyUrl. Unlike LoadUrl, any forward
        /// history is kept rather than dropped first.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Data = data;
            var url = baseUrl ?? "data:" + mimeType;
            _history.Add(url);
            _index = _history.Count - 1;
            Post(() => { _client.OnPageStarted(this, url, null); Progress = 100; _chrome.OnProgressChanged(this, 100); _client.OnPageFinished(this, url); });
        }

        void Load(string url, IDictionary<string, string> headers)
        {
            Progress = 0;
            Html = null;
            Post(() =>
            {
                if (IsDestroyed || Url != url) return;
                _client.OnPageStarted(this, url, null);
                Task.Run(() => _client.ShouldInterceptRequest(this, new WebResourceRequest(url, headers)) == null ? Send(HttpMethod.Get, url, headers) : null).ContinueWith(t =>
                {
                    if (t.IsFaulted) Log.Error("WebView", t.Exception.ToString());
                    Post(() =>
                    {
                        if (IsDestroyed || Url != url) return;
                        Html = t.IsFaulted ? null : t.Result;
                        Progress = 100;
                        _chrome.OnProgressChanged(this, 100);
                        _client.OnPageFinished(this, url);
                    });
                });
            });
        }


        /// <summary>The page's request to its server, with its host's cookies and the app's token; null when it fails.</summary>
        string Send(HttpMethod method, string url, IDictionary<string, string> headers)
        {
            if (!url.StartsWith("http")) return null;
            var request = new HttpRequestMessage(method, url);
            foreach (var header in headers ?? new Dictionary<string, string>()) request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            var cookies = CookieManager.Instance.GetCookie(url);
            if (cookies != null) request.Headers.TryAddWithoutValidation("Cookie", cookies);
            if (_interfaces.ContainsKey("androidLocalStorage"))
                request.Headers.TryAddWithoutValidation("X-CLIENT", CallJavascriptInterface("androidLocalStorage", "getItem", "bootstrap-tokens").Result as string);
            try
            {
                var response = Http.SendAsync(request).Result;
                return response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : null;
            }
            catch (AggregateException e)
            {
                Log.Error("WebView", url + ": " + e.InnerException?.Message);
                return null;
            }
        }

        /// <summary>
        /// Empty: a load already under way still sets Html and calls OnPageFinished, where
        /// Android's StopLoading stops it.
        /// </summary>
        public void StopLoading() { }
        public bool CanGoBack() => _index > 0;
        public void GoBack() { if (!CanGoBack()) return; _index--; Load(Url, null); }
        public virtual void OnResume() => IsPaused = false;
        public virtual void OnPause() => IsPaused = true;
        public void ResumeTimers() { }
        public virtual void Destroy() { IsDestroyed = true; _interfaces.Clear(); }

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => _interfaces[interfaceName] = obj;
        public void RemoveJavascriptInterface(string name) => _interfaces.Remove(name);

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            EvaluatedScripts.Add(script);
            // The callback is given null, where Android passes it the script's result as a JSON
            // string.
            if (resultCallback != null) Post(() => resultCallback.OnReceiveValue(null));
        }

        /// <summary>
        /// Calls name.method(args) as the page's script would: the method of the interface object marked
        /// [JavascriptInterface] whose [Export] name or own name matches, on a worker thread, with the string
        /// arguments converted to its parameter types.
        /// </summary>
        public Task<object> CallJavascriptInterface(string name, string method, params string[] args)
        {
            if (!_interfaces.TryGetValue(name, out var target)) throw new ArgumentException("No JavaScript interface named " + name);
            var m = target.GetType().GetMethods().Where(x => x.GetCustomAttribute<JavascriptInterfaceAttribute>() != null)
                .FirstOrDefault(x => (x.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? x.Name) == method && x.GetParameters().Length == args.Length)
                ?? throw new ArgumentException("No method " + method + " with " + args.Length + " arguments on the JavaScript interface " + name);
            var values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            var form = Html == null ? null : Regex.Match(Html, "<form[^>]*data-android=\"" + Regex.Escape(method) + "\"[^>]*>");
            var action = form == null || !form.Success ? null : Regex.Match(form.Value, "action=\"([^\"]*)\"").Groups[1].Value;
            var page = Url;
            return Task.Run(() =>
            {
                if (action != null) Send(HttpMethod.Post, new Uri(new Uri(page), action).ToString(), null);
                return m.Invoke(target, values);
            });
        }

        static object Convert(string value, Type type)
        {
            if (value == null || value == "null") return null;
            if (type == typeof(Java.Lang.String)) return new Java.Lang.String(value);
            if (type == typeof(string)) return value;
            return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Cookies by host, as the web views would send them.</summary>
    public class CookieManager : Java.Lang.Object
    {
        readonly Dictionary<string, Dictionary<string, string>> _cookies = new Dictionary<string, Dictionary<string, string>>();
        public static CookieManager Instance { get; } = new CookieManager();
        static string Host(string url) => Uri.TryCreate(url, UriKind.Absolute, out var u) ? u.Host : url;

        public void SetCookie(string url, string value)
        {
            // Only the name=value before the first ';' is kept. Domain, Path and Expires are
            // dropped, so the cookie goes to every path of the url's host and never expires, where
            // Android's CookieManager honours those attributes.
            var pair = value.Split(';')[0].Split(new[] { '=' }, 2);
            lock (_cookies)
            {
                if (!_cookies.TryGetValue(Host(url), out var jar)) _cookies[Host(url)] = jar = new Dictionary<string, string>();
                jar[pair[0].Trim()] = pair.Length > 1 ? pair[1].Trim() : "";
            }
        }

        public string GetCookie(string url)
        {
            lock (_cookies) return _cookies.TryGetValue(Host(url), out var jar) && jar.Count > 0 ? string.Join("; ", jar.Select(p => p.Key + "=" + p.Value)) : null;
        }

        public void SetAcceptThirdPartyCookies(WebView webview, bool accept) { }
        /// <summary>
        /// Clears every cookie, where Android's removes only session cookies.
        /// </summary>
        public void RemoveSessionCookie() { lock (_cookies) _cookies.Clear(); }
        /// <summary>
        /// The callback is given null, where Android passes a Boolean.
        /// </summary>
        public void RemoveSessionCookies(IValueCallback callback) { RemoveSessionCookie(); callback?.OnReceiveValue(null); }
    }
}

namespace Android.Widget
{
    public class AbsoluteLayout : Android.Views.ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _s;
        readonly System.Uri _u;
        /// <summary>
        /// A relative string leaves _u null, so Scheme, Host, Path and Query all give null, where
        /// Android's Uri.Parse still gives such a uri its path.
        /// </summary>
        Uri(string s) { _s = s; System.Uri.TryCreate(s, UriKind.Absolute, out _u); }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme => _u?.Scheme;
        public string Host => string.IsNullOrEmpty(_u?.Host) ? null : _u.Host;
        public string Authority => string.IsNullOrEmpty(_u?.Authority) ? null : _u.IsDefaultPort ? _u.Host : _u.Authority;
        public string Path => _u == null ? null : System.Uri.UnescapeDataString(_u.AbsolutePath);
        public IList<string> PathSegments => (Path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        public string Query => string.IsNullOrEmpty(_u?.Query) ? null : System.Uri.UnescapeDataString(_u.Query.Substring(1));
        public override string ToString() => _s;
    }

    public class UrlQuerySanitizer : Java.Lang.Object
    {
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        public UrlQuerySanitizer(string url)
        {
            var q = url?.IndexOf('?') ?? -1;
            if (q < 0) return;
            var query = url.Substring(q + 1).Split('#')[0];
            foreach (var part in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = part.Split(new[] { '=' }, 2);
                var key = System.Uri.UnescapeDataString(kv[0].Replace('+', ' '));
                // The first of repeated parameters is kept, where Android's sanitizer by default
                // keeps the last.
                if (!_values.ContainsKey(key)) _values[key] = kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
        }
        internal IReadOnlyDictionary<string, string> Values => _values;
        public bool HasParameter(string parameter) => _values.ContainsKey(parameter);
        public string GetValue(string parameter) => _values.TryGetValue(parameter, out var v) ? v : null;
    }

    public class MailTo : Java.Lang.Object
    {
        readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        MailTo() { }
        public static bool IsMailTo(string url) => url != null && url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
        public static MailTo Parse(string url)
        {
            if (!IsMailTo(url)) throw new ParseException("Not a mailto scheme");
            var m = new MailTo();
            var rest = url.Substring(7);
            var q = rest.IndexOf('?');
            m._headers["to"] = System.Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
            if (q >= 0) foreach (var p in new UrlQuerySanitizer(rest).Values) m._headers[p.Key] = p.Key.Equals("to", StringComparison.OrdinalIgnoreCase) ? m._headers["to"] + ", " + p.Value : p.Value;
            return m;
        }
        string H(string k) => _headers.TryGetValue(k, out var v) ? v : null;
        public string To => H("to");
        public string Cc => H("cc");
        public string Subject => H("subject");
        public string Body => H("body");
        public IDictionary<string, string> Headers => _headers;
    }

    public class ParseException : Java.Lang.RuntimeException
    {
        public ParseException(string message) : base(message) { }
    }
}
