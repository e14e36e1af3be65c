/*
 * Shows the bets web page and lets its JavaScript call back into the app through an object
 * registered as AndroidSport. The page's navigateToCashout call is posted to the main looper and
 * runs GoToCashOut on the view model. The bridge is added once local storage is initialised,
 * removed from the web view in OnDestroyView, and its Java object is disposed in Dispose.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Java.Interop;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [Register("sport.appandroid.core.views.SportBetsFragment")]
    [MvxViewFor(typeof(SportBetsWebViewModel))]
    [MvxOwnedViewModelFragment]
    public class SportBetsFragment : BaseWebView
    {
        private const string JsInterfaceIdentifier = "AndroidSport";
        private Java.Lang.Object _jsInterface;

        protected override void InitWebViewLocalStorage()
        {
            base.InitWebViewLocalStorage();
            // The view model is taken with as, so a view model of another type yields null and the
            // bridge's call does nothing.
            _jsInterface = new BetsJsInterface(ViewModel as SportBetsWebViewModel);
            WebView.AddJavascriptInterface(_jsInterface, JsInterfaceIdentifier);
        }

        public override void OnDestroyView()
        {
            WebView.RemoveJavascriptInterface(JsInterfaceIdentifier);
            base.OnDestroyView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_jsInterface != null)
                {
                    _jsInterface.Dispose();
                    _jsInterface = null;
                }
            }
            base.Dispose(disposing);
        }

        private class BetsJsInterface : Java.Lang.Object
        {
            private readonly SportBetsWebViewModel _viewModel;

            public BetsJsInterface(SportBetsWebViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            [Export("navigateToCashout"), JavascriptInterface]
            public void NavigateToCashout()
            {
                // JavaScript interface methods run on a WebView background thread, so the
                // navigation is posted to the main looper.
                using (var handler = new Handler(Looper.MainLooper))
                {
                    handler.Post(() =>
                    {
                        if (_viewModel != null) _viewModel.GoToCashOut();
                    });
                }
            }
        }
    }
}
