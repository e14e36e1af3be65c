/*
 * Tests how BaseCachingFragmentActivity keeps its back stack and view models. A Host subclass
 * registers three fragment and view model pairs, all in container 1. Each test builds a fresh host
 * with a new IoC container and fake services, then calls Show, GoBack, Close or
 * NavigateAndClearHostHistory on the UI thread. It checks the back stack's entry names and how
 * many times each Screen was cleaned up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using AppAndroid.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using Tests.Support;
using Xunit;

namespace Tests.AppAndroidCore
{
    /// <summary>
    /// 001's caching fragment activity: which screen it takes as shown in its container after going
    /// back, since showing the screen already shown does nothing.
    /// </summary>
    public class CachingFragmentActivityTests
    {
        /// <summary>
        /// Navigation always proceeds, since OnNavigatingFromAsync returns true. CleanUps counts
        /// calls, so a test can tell whether the activity discarded a view model.
        /// </summary>
        public abstract class Screen : MvxViewModel, INavigationViewModel, ICleanableViewModel
        {
            public int CleanUps;
            public void CleanUp() { CleanUps++; }
            public void OnNavigatedTo(IDictionary<string, string> requestParams) { }
            public Task<bool> OnNavigatingFromAsync() { return Task.FromResult(true); }
            public ShellCustomization ShellCustomization { get { return null; } }
        }

        public class HomeViewModel : Screen { }
        public class MatchViewModel : Screen { }
        public class BetViewModel : Screen { }
        /// <summary>
        /// Each view builds its own view model in its constructor, so holding on to a view model
        /// shows whether a screen was kept or rebuilt.
        /// </summary>
        public class HomeView : MvxFragment { public HomeView() { ViewModel = new HomeViewModel(); } }
        public class MatchView : MvxFragment { public MatchView() { ViewModel = new MatchViewModel(); } }
        public class BetView : MvxFragment { public BetView() { ViewModel = new BetViewModel(); } }

        private class Host : BaseCachingFragmentActivity
        {
            /// <summary>
            /// No saved state exists, so the fragments are registered with a null bundle.
            /// </summary>
            public Host() { RegisterFragments(null); }

            public string[] BackStack
            {
                // The entry names run from the bottom of the stack up, and the tests compare them
                // with the view class names.
                get { return Enumerable.Range(0, FragmentManager.BackStackEntryCount).Select(i => FragmentManager.GetBackStackEntryAt(i).Name).ToArray(); }
            }

            public void Show<TViewModel>() { Show(new MvxViewModelRequest(typeof(TViewModel), null, null, null), null); }

            /// <summary>
            /// A null result from the base Show is read as not shown.
            /// </summary>
            public override bool Show(MvxViewModelRequest request, Bundle bundle) { return Show(request, bundle, 1) ?? false; }

            protected override void RegisterFragments(Bundle bundle)
            {
                RegisterFragment<HomeView, HomeViewModel>(bundle);
                RegisterFragment<MatchView, MatchViewModel>(bundle);
                RegisterFragment<BetView, BetViewModel>(bundle);
            }

            /// <summary>
            /// Every screen goes to the same container, so each Show replaces or reuses what is
            /// shown there.
            /// </summary>
            protected override int GetFragmentContainerId(IMvxViewModel viewModel) { return 1; }
        }

        private static Host NewHost()
        {
            // A new container per host keeps one test's registrations from reaching the next. The
            // fakes are registered before the host is built.
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton(Fake<IFragmentsPresenter>.Make().Object);
            Mvx.RegisterSingleton(Fake<IErrorHandler>.Make().Object);
            Mvx.RegisterSingleton(Fake<IGoogleTagManagerService>.Make().Object);
            return new Host();
        }

        [Fact]
        public void AScreenLeftByGoingBackCanBeShownAgain()
        {
            UiThread.Run(() =>
            {
                var host = NewHost();
                host.Show<HomeViewModel>();
                host.Show<MatchViewModel>();
                // After going back from Match, showing Match again must push it once more, not be
                // skipped as already shown.
                host.GoBack(1);
                host.Show<MatchViewModel>();
                Assert.Equal(new[] { "HomeView", "MatchView" }, host.BackStack);
            });
        }

        [Fact]
        public void ShowingTheScreenUncoveredByCloseKeepsItAndItsViewModel()
        {
            Host host = null;
            UiThread.Run(() =>
            {
                host = NewHost();
                host.Show<HomeViewModel>();
                host.Show<MatchViewModel>();
                host.Show<BetViewModel>();
            });
            // Wait blocks until Close has finished, so reading the current view afterwards sees
            // Match.
            UiThread.Run(() => host.Close(host.GetCurrentFragmentView().ViewModel).Wait());
            // The view model is taken before Match is shown again, to prove it was not cleaned up
            // or replaced.
            var match = (Screen)host.GetCurrentFragmentView().ViewModel;
            UiThread.Run(() => host.Show<MatchViewModel>());
            Assert.Equal(new[] { "HomeView", "MatchView" }, host.BackStack);
            Assert.Equal(0, match.CleanUps);
        }

        [Fact]
        public void GoingBackToAScreenStillInTheBackStackKeepsItsViewModel()
        {
            Host host = null;
            UiThread.Run(() => { host = NewHost(); host.Show<HomeViewModel>(); });
            var home = (Screen)host.GetCurrentFragmentView().ViewModel;
            UiThread.Run(() => host.Show<MatchViewModel>());
            var match = (Screen)host.GetCurrentFragmentView().ViewModel;
            UiThread.Run(() => host.Show<BetViewModel>());
            // Match is still under Bet, so showing it pops back to it and pushes no new entry.
            UiThread.Run(() => host.Show<MatchViewModel>());
            Assert.Equal(new[] { "HomeView", "MatchView" }, host.BackStack);
            Assert.Equal(0, home.CleanUps);
            Assert.Equal(0, match.CleanUps);
        }

        [Fact]
        public void ClearingTheHistoryKeepsTheViewModelOfTheScreenLeftAtTheBottom()
        {
            Host host = null;
            UiThread.Run(() => { host = NewHost(); host.Show<HomeViewModel>(); });
            var home = (Screen)host.GetCurrentFragmentView().ViewModel;
            // The cleared history keeps Home at the bottom and puts Bet above it, dropping Match.
            UiThread.Run(() => { host.Show<MatchViewModel>(); host.NavigateAndClearHostHistory(typeof(BetViewModel)); });
            Assert.Equal(new[] { "HomeView", "BetView" }, host.BackStack);
            Assert.Equal(0, home.CleanUps);
        }
    }
}
