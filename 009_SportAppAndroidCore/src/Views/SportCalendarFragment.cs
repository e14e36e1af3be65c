/*
 * Shows a calendar list of events in a recycler view, with a date filter and a sport filter hosted
 * as child fragments above it. OnCreateView first places the two filter fragments and binds them
 * to the calendar view model's filter view models. It then inflates the layout, connects the list
 * adapter to the view model's flat item collection, and attaches a listener that collapses or
 * expands the filter area as the list scrolls. When either filter raises FilteringRequested, the
 * list jumps back to its first row. OnDestroyView removes the subscriptions, and saved or restored
 * state is passed on to both filters.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Helpers;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using Java.Lang;
using MvvmCross.Plugins.Messenger;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.ViewModels;
using System;
using System.Collections.Generic;

namespace Sport.AppAndroid.Core.Views
{
    [Register("sport.appandroid.core.views.SportCalendarFragment")]
    [MvxViewFor(typeof(SportCalendarViewModel))]
    [MvxOwnedViewModelFragment]
    public class SportCalendarFragment : SportBaseFragmentWithTimerWithRecyclerView
    {
        private MvxRecyclerViewWithScrollControl _recyclerView;
        private SportSportFilterFragment _sportFilterFragment;
        private SportDateFilterFragment _dateFilterFragment;
        private CollapseContentOnRecyclerViewScroll _collapseOnScrollListener;
        private SportRecyclerAdapter _adapter;

        public SportCalendarViewModel CalendarViewModel
        {
            get { return (SportCalendarViewModel)ViewModel; }
        }

        public override MvxRecyclerViewWithScrollControl RecyclerView
        {
            get
            {
                return _recyclerView;
            }
        }

        protected override int MagicalOffset
        {
            get
            {
                return 9;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The transaction in InitFragments is only committed, not run at once, so the filter
            // containers inflated on the next line exist by the time the fragments are placed in
            // them.
            InitFragments();
            View result = SetupExpandableListView();

            RelativeLayout calendarFilters = result.FindViewById<RelativeLayout>(Resource.Id.sport_calendar_filters);

            var calendarFiltersUpView = result.FindViewById<RelativeLayout>(Resource.Id.sport_calendar_filters_collapse);
            var calendarFiltersDownView = result.FindViewById<RelativeLayout>(Resource.Id.sport_calendar_filters_expand);

            // The listener gets the whole filter block plus the separate views for its collapse
            // and expand states. It is kept in a field so OnDestroyView can remove the same
            // instance.
            _collapseOnScrollListener = new CollapseContentOnRecyclerViewScroll(calendarFilters,
                                                                                calendarFiltersUpView,
                                                                                calendarFiltersDownView,
                                                                                false,
                                                                                true);
            _recyclerView.AddOnScrollListener(_collapseOnScrollListener);

            return result;
        }

        private void InitFragments()
        {
            var trans = FragmentManager.BeginTransaction();
            _dateFilterFragment = (SportDateFilterFragment)Fragment.Instantiate(Activity, Java.Lang.Class.FromType(typeof(SportDateFilterFragment)).Name);
            _sportFilterFragment = (SportSportFilterFragment)Fragment.Instantiate(Activity, Java.Lang.Class.FromType(typeof(SportSportFilterFragment)).Name);
            // DataContext is set right after instantiation, so each filter binds to the
            // sub-view-model owned by the calendar view model.
            _sportFilterFragment.DataContext = CalendarViewModel.SportFilterViewModel;
            _dateFilterFragment.DataContext = CalendarViewModel.DateFilterViewModel;

            // Removing before adding keeps ScrollRecyclerViewToTop attached at most once per
            // filter fragment.
            _sportFilterFragment.FilteringRequested -= ScrollRecyclerViewToTop;
            _sportFilterFragment.FilteringRequested += ScrollRecyclerViewToTop;
            _dateFilterFragment.FilteringRequested -= ScrollRecyclerViewToTop;
            _dateFilterFragment.FilteringRequested += ScrollRecyclerViewToTop;

            trans.Replace(Resource.Id.sport_calendar_date_filter, _dateFilterFragment, "date_filter");
            trans.Replace(Resource.Id.sport_calendar_sport_filter, _sportFilterFragment, "sport_filter");
            // This commits even after the host's state has been saved, accepting that the
            // transaction may be lost on restore instead of throwing. The tags name the fragments
            // inside the fragment manager.
            trans.CommitAllowingStateLoss();
        }

        private void ScrollRecyclerViewToTop(object sender, EventArgs eventArgs)
        {
            // CanScrollVertically(-1) is true only when the list is not already at its top, so
            // nothing is scheduled when it is already there.
            if (_recyclerView.CanScrollVertically(-1))
            {
                // The scroll is posted through UiHelper.RunOnUiThread, so the layout manager is
                // touched on the UI thread whatever thread raised the filter event.
                UiHelper.RunOnUiThread(() => _recyclerView.GetLayoutManager().ScrollToPosition(0));
            }
        }

        private View SetupExpandableListView()
        {
            var view = this.BindingInflate(Resource.Layout.sport_calendar_layout, null);

            _recyclerView = view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_calendar_event_market_list);
            if (_recyclerView != null)
            {
                SetRecycledViewDefaults(RecyclerView);

                // Rows come from FlatStickyNoGroups, and taps go to the view model's LineTouch
                // command.
                _adapter = new SportRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
                {
                    ItemsSource = CalendarViewModel.FlatStickyNoGroups,
                    ItemClick = CalendarViewModel.LineTouch
                };
                _adapter.Init(null, Activity);
                _recyclerView.SetAdapter(_adapter);

                // Removing before adding keeps ViewModel_PropertyChanged subscribed once even if
                // the view is created again.
                SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                SportBaseWithFlatStickyGroupsViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }


            return view;
        }

        /// <summary>
        /// Undoes each subscription made in OnCreateView before base teardown, so the view model,
        /// the scroll listener and the filter fragments no longer call into the destroyed view.
        /// </summary>
        public override void OnDestroyView()
        {
            SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            _recyclerView.RemoveOnScrollListener(_collapseOnScrollListener);
            _sportFilterFragment.FilteringRequested -= ScrollRecyclerViewToTop;
            _dateFilterFragment.FilteringRequested -= ScrollRecyclerViewToTop;
            base.OnDestroyView();
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

            _sportFilterFragment.OnViewStateRestored(savedInstanceState);
            _dateFilterFragment.OnViewStateRestored(savedInstanceState);
        }

        /// <summary>
        /// Each filter writes its own state into the same bundle this fragment saves; the date
        /// filter stores its first visible position there.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            _sportFilterFragment.OnSaveInstanceState(outState);
            _dateFilterFragment.OnSaveInstanceState(outState);
        }
    }
}
