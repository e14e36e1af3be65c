using Android.Webkit;
using Apps.Core.Infrastructure.Ui;
using Java.Interop;

namespace Global.Core.PlatformServices.AppAndroid
{
    /// <summary>
    /// The page's window.androidLocalStorage: getItem, setItem, removeItem and clear on the app's web
    /// view local storage, where the app writes the context, tokens and translations for the pages.
    /// </summary>
    public class WebViewLocalStorageJavaScriptInterface : Java.Lang.Object
    {
        private readonly IWebViewLocalStorage _localStorage;

        public WebViewLocalStorageJavaScriptInterface(IWebViewLocalStorage localStorage)
        {
            _localStorage = localStorage;
        }

        [JavascriptInterface]
        [Export("getItem")]
        public string GetItem(string key)
        {
            return _localStorage.GetItem(key);
        }

        [JavascriptInterface]
        [Export("setItem")]
        public void SetItem(string key, string value)
        {
            _localStorage.SetItem(key, value);
        }

        [JavascriptInterface]
        [Export("removeItem")]
        public void RemoveItem(string key)
        {
            _localStorage.RemoveItem(key);
        }

        [JavascriptInterface]
        [Export("clear")]
        public void Clear()
        {
            _localStorage.Clear();
        }
    }
}
