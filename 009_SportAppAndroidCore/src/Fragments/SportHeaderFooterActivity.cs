/*
 * Base activity for sport screens that host header, footer and a small betting slip fragment, plus
 * pages whose view models are told when they become visible. Subclasses call InitSmallBettingSlip
 * once the layout holding sport_bs_small_frag exists; only after that can ToggleSmallBettingSlip
 * react to BettingSlipVisibilityChanged messages. View models are registered against the Presenter
 * host before their fragments, and Show acts only when the request matches its type argument.
 * _fragments must be set before OnPageSelected runs.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using AppAndroid.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;
using Sport.Apps.Core.Messages;

using Sport.AppAndroid.Core.Adapters;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.AppAndroid.Core.Views;
using Apps.Core.Infrastructure;

namespace Sport.AppAndroid.Core.Fragments
{
    public abstract class SportHeaderFooterActivity : BaseCachingFragmentActivity, IActivityWithTopView
    {
        /// <summary>
        /// Per-page fragment info indexed by page position; OnPageSelected reads it, so it must
        /// cover every position that can be selected.
        /// </summary>
        protected List<SportFragmentInfo> _fragments { get; set; }

        /// <summary>
        /// Set only by InitSmallBettingSlip and null until then, which GetTopView tolerates but
        /// ToggleSmallBettingSlip does not.
        /// </summary>
        private 
            SportBettingSlipSmallModeFragment _bettingSlipSmallFrag;

        protected void InitSmallBettingSlip()
        {
            // The cast assumes sport_bs_small_frag is a SportBettingSlipSmallModeFragment; if the
            // fragment is missing, the next statement throws on null.
            _bettingSlipSmallFrag =
                (SportBettingSlipSmallModeFragment) FragmentManager.FindFragmentById(Resource.Id.sport_bs_small_frag);
            // The view model is built here from resolved services rather than through the
            // presenter.
            _bettingSlipSmallFrag.ViewModel =
                new BettingSlipSmallModeViewModel(
                   Mvx.Resolve<IBettingSlipService>(), Mvx.Resolve<IMessenger>());
        }

        protected void ToggleSmallBettingSlip(BettingSlipVisibilityChanged message)
        {
            // Gone rather than Invisible, so the hidden slip takes up no layout space.
            _bettingSlipSmallFrag.View.Visibility = message.IsVisible
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        protected void RegisterFragment<TFragment, TViewModel>(Bundle args)
            where TFragment : IMvxFragmentView
            where TViewModel : IMvxViewModel
        {
            // Registers the view model against this host first, then the fragment under the view
            // model's tag name; the cached variant passes false as the cache flag.
            Presenter.RegisterViewModelAtHost<TViewModel>(this);
            RegisterFragment<TFragment, TViewModel>(typeof (TViewModel).GetTagName(),false, false, false);
        }

        public override void Finish()
        {
            // Replaces the default closing animation: the screen underneath fades in while this
            // one slides out to the bottom.
            OverridePendingTransition(global::Android.Resource.Animation.FadeIn,
                Resource.Animation.slide_out_bottom);
            base.Finish();
        }

        protected void RegisterFragmentWithoutCache<TFragment, TViewModel>(Bundle args)
            where TFragment : IMvxFragmentView
            where TViewModel : IMvxViewModel
        {
            Presenter.RegisterViewModelAtHost<TViewModel>(this);
            // Same as RegisterFragment, except that true in the cache flag selects the uncached
            // registration.
            RegisterFragment<TFragment, TViewModel>(typeof(TViewModel).GetTagName(), false, true, false);
        }

        /// <summary>
        /// Returns null, not false, when the request targets another view model type, and true once
        /// the fragment is shown; false is never returned.
        /// </summary>
        protected bool? Show<TViewModel>(MvxViewModelRequest request, Bundle bundle, int contentId)
        {
            if (typeof (TViewModel) != request.ViewModelType)
                return null;

            // Header, side menu and footer fragments are shown without a back stack entry, so back
            // never pops them (as in GlobalActivity); all other fragments are added to the back stack.
            if (typeof (TViewModel) == typeof (HeaderViewModel) || typeof (TViewModel) == typeof (Global.Core.ViewModels.SideMenu.SideMenuViewModel)
                || typeof (IFooterViewModel).IsAssignableFrom(typeof (TViewModel)))
                ShowFragment(request.ViewModelType.GetTagName(), contentId, bundle, false);
            else
                ShowFragment(request.ViewModelType.GetTagName(), contentId, bundle,
                     true);

            return true;
        }

        /// <summary>
        /// Marks the page at position as visible and every other page's SportBaseViewModel as
        /// hidden, skipping entries whose view model is of another type; position must be a valid
        /// index into _fragments.
        /// </summary>
        internal virtual void OnPageSelected(int position)
        {
            for (var i = 0; i < _fragments.Count; i++)
            {
                if (i == position)
                    continue;

                var viewModel = _fragments[i].ViewModel as SportBaseViewModel;
                // Because i never equals position here, this always passes false.
                if (viewModel != null)
                    viewModel.SetIsVisible(i == position);
            }

            // The newly selected page is notified last, after all the others have been hidden.
            var newVm = _fragments[position].ViewModel as SportBaseViewModel;
            if (newVm != null)
                newVm.SetIsVisible(true);
        }

        public View GetTopView()
        {
            // Returns the slip's view only while the small slip exists and is open, and null
            // otherwise, for example before InitSmallBettingSlip has run.
            return _bettingSlipSmallFrag != null && _bettingSlipSmallFrag.IsBettingSlipOpen ? _bettingSlipSmallFrag.BettingSlipView : null;
        }
    }
}
