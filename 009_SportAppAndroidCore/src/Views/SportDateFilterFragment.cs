/*
 * Provides a horizontal strip of selectable dates, loaded in pages and bound to a date filter view
 * model. OnCreateView inflates the layout and builds a selection adapter with separate templates
 * for normal and selected items. It links the adapter's items to the view model either at once or
 * when the view model reports LoadingDone. Tapping a date first raises FilteringRequested for the
 * hosting fragment, then stores the chosen item on the view model. A scroll listener asks for more
 * dates when the end of the strip is in view, and the first visible position is saved and restored
 * through the instance-state bundle.
 */
using System;
using System.Collections;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using Sport.AppAndroid.Core.MvxCustom;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportDateFilterViewModel))]
    public class SportDateFilterFragment : BaseFragment
    {
        private View _mainView;
        private IMvxAndroidBindingContext _context;
        private MvxRecyclerView _dateFilterRecyclerView;
        private MvxRecyclerSelectionAdapter _dateFilterAdapter;
        public event EventHandler FilteringRequested;
        /// <summary>
        /// -1 means no position has been restored; SetupDateFilterRecyclerView scrolls only when
        /// the value is above it.
        /// </summary>
        private int _firstVisibleIndexRestored = -1;
        private SportDateFilterRecyclerScroll _dateFilterRecyclerScroll;

        public SportDateFilterViewModel DateFilterViewModel
        {
            get { return (SportDateFilterViewModel)ViewModel; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _mainView = this.BindingInflate(Resource.Layout.sport_date_filter_layout, null);
            _context = (IMvxAndroidBindingContext) BindingContext;

            SetupDateFilterRecyclerView();

            // Removing before adding keeps OnDataLoadingDone attached once; OnDestroy detaches it.
            DateFilterViewModel.LoadingDone -= OnDataLoadingDone;
            DateFilterViewModel.LoadingDone += OnDataLoadingDone;

            LinkToViewModel();

            return _mainView;
        }
        
        private void OnDataLoadingDone(object sender, EventArgs eventArgs)
        {
            LinkToViewModel();
        }

        /// <summary>
        /// Binds the items at most once. It returns while the view model has no Items yet, and also
        /// once the list already has an ItemsSource, so a later LoadingDone leaves the binding and
        /// selection as they are. Whichever call first finds Items set, at creation or on
        /// LoadingDone, does the binding.
        /// </summary>
        private void LinkToViewModel()
        {
            if (DateFilterViewModel.Items == null)
                return;

            if(_dateFilterRecyclerView.ItemsSource != null)
                return;

            _dateFilterRecyclerView.ItemsSource = DateFilterViewModel.Items;
            // The highlighted position comes from the view model, so the strip opens on the date
            // the view model holds as selected.
            _dateFilterAdapter.SelectedPosition = DateFilterViewModel.GetSelectedPosition();
        }

        private void SetupDateFilterRecyclerView()
        {
            _dateFilterRecyclerView = _mainView.FindViewById<MvxRecyclerView>(Resource.Id.sport_date_filter);
            _dateFilterAdapter = new MvxRecyclerSelectionAdapter(_context)
            {
                ItemTemplateId = Resource.Layout.sport_date_filter_item,
                SelectedItemTemplateId = Resource.Layout.sport_date_filter_selected_item,
            };
            _dateFilterRecyclerView.Adapter = _dateFilterAdapter;

            _dateFilterAdapter.PositionChanged -= OnDateSelectionChanged;
            _dateFilterAdapter.PositionChanged += OnDateSelectionChanged;

            var lm = new LinearLayoutManager(Activity)
            {
                Orientation = LinearLayoutManager.Horizontal
            };
            _dateFilterRecyclerView.SetLayoutManager(lm);

            if (_firstVisibleIndexRestored > -1)
            {
                _dateFilterRecyclerView.ScrollToPosition(_firstVisibleIndexRestored);
            }

            AddOnScrollListeners(_dateFilterRecyclerView);
        }

        private void OnDateSelectionChanged(object sender, EventArgs e)
        {
            // Events without a sender are ignored and change neither the filter nor the list.
            if (sender == null)
                return;

            // This is raised before SelectedItem is set, so the hosting fragment can reset its
            // list before the view model receives the new date.
            OnFilteringRequested(EventArgs.Empty);

            int position = _dateFilterAdapter.SelectedPosition;
            // The as cast gives null for any item that is not an AppDateFilterItemVm, and that
            // null is then stored as SelectedItem.
            var item = _dateFilterAdapter.GetItem(position) as AppDateFilterItemVm;
            DateFilterViewModel.SelectedItem = item;
        }

        private void OnFilteringRequested(EventArgs e)
        {
            // Copying the event to a local before the null check means a handler removed in
            // between cannot lead to invoking null.
            EventHandler handler = FilteringRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Detaches the adapter handler, the view model handler and the paging scroll listener
        /// before base teardown.
        /// </summary>
        public override void OnDestroy()
        {
            _dateFilterAdapter.PositionChanged -= OnDateSelectionChanged;
            DateFilterViewModel.LoadingDone -= OnDataLoadingDone;
            if (_dateFilterRecyclerView != null)
            {
                if (_dateFilterRecyclerScroll != null)
                    _dateFilterRecyclerView.RemoveOnScrollListener(_dateFilterRecyclerScroll);
            }
            base.OnDestroy();
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

            if (savedInstanceState == null)
                return;

            // Bundle.GetInt returns 0 for a missing key, so a bundle saved without it restores
            // position 0, the first date.
            _firstVisibleIndexRestored = savedInstanceState.GetInt("firstVisiblePosDateFilter");
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The null-conditional covers a view that was never created. Without a linear layout
            // manager, no position is saved.
            var layoutManager = _dateFilterRecyclerView?.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager == null)
                return;

            outState.PutInt("firstVisiblePosDateFilter", layoutManager.FindFirstVisibleItemPosition());
        }

        private void AddOnScrollListeners(View mainView)
        {
            _dateFilterRecyclerScroll = new SportDateFilterRecyclerScroll(DateFilterViewModel);

            _dateFilterRecyclerView.AddOnScrollListener(_dateFilterRecyclerScroll);
        }

        /// <summary>
        /// Paging listener that holds the view model and asks it for the next page of dates once
        /// the last item is laid out.
        /// </summary>
        private class SportDateFilterRecyclerScroll : RecyclerView.OnScrollListener
        {
            private readonly SportDateFilterViewModel _dateFilterViewModel;

            public SportDateFilterRecyclerScroll(SportDateFilterViewModel dateFilterViewModel)
            {
                _dateFilterViewModel = dateFilterViewModel;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
                if (layoutManager == null)
                    return;

                int visibleItemCount = layoutManager.ChildCount;
                int itemCount = layoutManager.ItemCount;
                int firstVisibleItem = layoutManager.FindFirstVisibleItemPosition();

                // ChildCount is the number of rows currently laid out. For example, 7 rows from
                // position 13 in a 20-item list give 7 + 13 = 20 >= 20, so AddDatesPage runs. The
                // check repeats on every OnScrolled call while the end stays in view.
                if ((visibleItemCount + firstVisibleItem) >= itemCount)
                {
                    _dateFilterViewModel.AddDatesPage();
                }
            }
        }
    }
}
