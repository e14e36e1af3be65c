/*
 * Shows a competition's events in a recycler view bound to the competition view model.
 * OnCreateView inflates the bound layout and applies the base defaults to the list. It then
 * attaches an adapter that reads FlatStickyNoGroups and sends taps to LineTouch. A
 * property-changed handler is subscribed there and removed again in OnDestroyView.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using AppAndroid.Core.Helpers;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.ViewModels;
using System.Collections.Generic;

namespace Sport.AppAndroid.Core.Views
{    
    [Register("sport.appandroid.core.views.SportCompetitionFragment")]
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportCompetitionViewModel))]
    public class SportCompetitionFragment : SportBaseFragmentWithTimerWithRecyclerView
    {
        private MvxRecyclerViewWithScrollControl _recyclerView;
        private SportRecyclerAdapter _adapter;

        public override MvxRecyclerViewWithScrollControl RecyclerView
        {
            get
            {
                return _recyclerView;
            }
        }

        public SportCompetitionViewModel CompetitionViewModel
        {
            get { return (SportCompetitionViewModel)ViewModel; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.sport_competition_layout, null);

            _recyclerView = view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_competition_event_market_list);
            // When the layout holds no list with this id, the adapter and the subscription are
            // skipped, and the view is returned without them.
            if (_recyclerView != null)
            {
                SetRecycledViewDefaults(RecyclerView);

                // The adapter is kept in a field, so it stays referenced for as long as the
                // fragment lives.
                _adapter = new SportRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
                {
                    ItemsSource = CompetitionViewModel.FlatStickyNoGroups,
                    ItemClick = CompetitionViewModel.LineTouch
                };
                _adapter.Init(null, Activity);
                _recyclerView.SetAdapter(_adapter);

                // Removing before adding keeps ViewModel_PropertyChanged subscribed at most once
                // even if the view is created again.
                SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                SportBaseWithFlatStickyGroupsViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }

            return view;
        }

        /// <summary>
        /// Drops the subscription before base teardown, so the destroyed view gets no further
        /// property notifications.
        /// </summary>
        public override void OnDestroyView()
        {
            SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroyView();
        }        
    }
}
