/*
 * Displays the cash-out bets in a recycler view, together with a spinning loading image.
 * OnCreateView inflates the bound layout, gives the list an adapter built from the binding context
 * and the app messenger, and starts the spin animation. The three scroll overrides route the base
 * class's scroll control to that list.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [Register("sport.appandroid.core.views.SportCashoutFragment")]
    [MvxViewFor(typeof(SportCashoutViewModel))]
    [MvxOwnedViewModelFragment]
    public class SportCashoutFragment : SportBaseFragmentWithTimer
    {
        MvxRecyclerViewWithScrollControl _cashoutBetsList;

        public SportCashoutViewModel SportCashoutViewModel
        {
            get { return (SportCashoutViewModel)ViewModel; }
        }

        public MvxRecyclerViewWithScrollControl RecyclerView
        {
            get
            {
                return _cashoutBetsList;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View mainView = this.BindingInflate(Resource.Layout.sport_cashout_layout, null);
            // The messenger is resolved from the MvvmCross IoC container and handed to the adapter
            // alongside the binding context.
            IMessenger messenger = Mvx.Resolve<IMessenger>();
            _cashoutBetsList = mainView.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.cashout_vms_list);

            var adapter = new SportRecyclerCashoutBetAdapter((IMvxAndroidBindingContext)BindingContext, messenger);
            _cashoutBetsList.Adapter = adapter;

            var loadingContainer = mainView.FindViewById<LinearLayout>(Resource.Id.cashout_loading_container);
            var loadingImg = mainView.FindViewById<ImageView>(Resource.Id.cashout_loading_image_view);
            // The animation is loaded with the loading container's context and started on the
            // image each time the view is created.
            Animation rotation = AnimationUtils.LoadAnimation(loadingContainer.Context, Resource.Animation.LoadingButton_arrow_spin);
            loadingImg.StartAnimation(rotation);
            return mainView;
        }

        /// <summary>
        /// EnableScroll, DisableScroll and IsCurrentlyScrolling all delegate to the RecyclerView
        /// property, which holds nothing until OnCreateView has assigned _cashoutBetsList.
        /// </summary>
        protected override void EnableScroll()
        {
            RecyclerView.EnableScroll();
        }

        protected override void DisableScroll()
        {
            RecyclerView.DisableScroll();
        }

        protected override bool IsCurrentlyScrolling()
        {
            return RecyclerView.IsCurrentlyScrolling;
        }
    }
}
