/*
 * Exercises the web pages' bridge and the local storage setup. The first test adds a
 * JavascriptInterfaceAndroid over a DepositViewModel and a fake loading view to a WebView, calls
 * its methods by name, and checks the navigation the view model asks for and what the view is
 * told. The second has WebViewHelper fill a storage for two universes, then for one again.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Webkit;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Auth;
using Global.Core.ViewModels.LegalAuthentication;
using Tests.GlobalCore;
using Tests.Support;
using Xunit;

namespace Tests.GlobalAndroid
{
    /// <summary>
    /// The web pages' script calls window.Android; the bridge hands each call to the page's view model
    /// on the UI thread. The pages read each universe's translations from the local storage.
    /// </summary>
    [Collection("Global")]
    public class JavascriptBridgeTests
    {
        private static void Call(WebView webView, string method, params string[] args)
        {
            webView.CallJavascriptInterface("Android", method, args).Wait();
            // The empty run is queued on the UI thread after whatever the bridge call posted
            // there, so that work has finished before the caller asserts.
            UiThread.Run(() => { });
        }

        [Fact]
        public void ThePagesCallsReachTheViewModelAndTheLoadedPageIsToldOnce()
        {
            using (var host = new GlobalTestHost())
            {
                // Registered before IocConstruct, which resolves the view model's dependencies
                // from the container.
                Mvx.RegisterSingleton(Fake<IAffiliationService>.Make().Object);
                var viewModel = Mvx.IocConstruct<DepositViewModel>();
                var view = Fake<IWebViewLoading>.Make();
                WebView webView = null;
                UiThread.Run(() =>
                {
                    // Android requires a WebView to be created on the UI thread.
                    webView = new WebView(Application.Context);
                    webView.AddJavascriptInterface(new JavascriptInterfaceAndroid(viewModel, view.Object), "Android");
                });

                // This call leads to the single history-clearing hint towards the login view
                // model.
                Call(webView, "ssoexitdeposit");
                // The second argument arrives as the shown regulation screen's ShieldToken
                // parameter.
                Call(webView, "ssoregisterregulation", "{}", "shield-1");
                Call(webView, "viewcontentloaded");
                // The repeated call checks that the view hears of the load only once.
                Call(webView, "viewcontentloaded");

                Assert.Equal(typeof(ILoginViewModel), Assert.IsType<NavigateAndClearHistoryPresentationHint>(host.Screens.Hints.Single()).ViewModelType);
                var shown = host.Screens.Shown.Single();
                Assert.Equal(typeof(IRegulationViewModel), shown.ViewModelType);
                Assert.Equal("shield-1", shown.ParameterValues["ShieldToken"]);
                Assert.Single(view.Calls, "ViewContentLoading");
            }
        }

        [Fact]
        public void EachUniversesTranslationsAreListedForThePagesAndPushedOnce()
        {
            // Each dictionary holds the universe it was asked for, so stored data can be matched
            // to its universe.
            var translations = Fake<ITranslationService>.Make()
                .On(nameof(ITranslationService.GetDictionary), a => new TranslationsDictionary { { "Universe", a[0].ToString() } });
            var helper = new WebViewHelper(Fake<INetworkConnectionService>.Make().Object, Fake<IDefaultTranslationProvider>.Make().Object,
                Fake<IErrorHandler>.Make().Object, translations.Object);
            var storage = new WebViewDictionaryLocalStorage();
            var language = Fake<IContextLanguage>.Make().Set(nameof(IContextLanguage.Language), new FrLanguageModel()).Object;

            helper.InitWebViewLocalStorage(null, storage, language, new List<Universes> { Universes.@global, Universes.sport });
            // The global universe is already stored by the first call, so this one fetches
            // nothing; two GetDictionary calls in all.
            helper.InitWebViewLocalStorage(null, storage, language, Universes.@global);

            // Keys are prefixed with the context language's code, here fr from FrLanguageModel.
            Assert.Equal("[\"fr.global\",\"fr.sport\"]", storage.GetItem("gb.translations.keys"));
            Assert.Contains("\"value\":{\"Universe\":\"sport\"}", storage.GetItem("gb.translations.data.fr.sport"));
            Assert.Equal(2, translations.Calls.Count(c => c == nameof(ITranslationService.GetDictionary)));
        }
    }
}
