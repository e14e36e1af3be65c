/*
 * Shows sports as a horizontal selectable strip bound to SportSportFilterViewModel. OnCreateView
 * builds the adapter, subscribes to LoadingDone and links the items on the UI thread.
 * LinkToViewModel compares the shown items with the new ones and refreshes only positions whose
 * selection changed, or the whole list when items moved or are new. A selection change raises
 * FilteringRequested and asks the view model to publish its filter message. The first visible
 * position is saved in the state bundle and scrolled back to when the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using AppAndroid.Core.Helpers;
using Apps.Core.Infrastructure;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using AppAndroid.Core.Views;
using Sport.AppAndroid.Core.MvxCustom;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportSportFilterViewModel))]
    public class SportSportFilterFragment : BaseFragment
    {
        private View _mainView;
        private IMvxAndroidBindingContext _context;
        /// <summary>
        /// A value of -1 means no saved position; SetupSportFilterRecyclerView scrolls only for 0
        /// or higher.
        /// </summary>
        private int _firstVisibleIndexRestored = -1;

        private MvxRecyclerView _sportFilterRecyclerView;
        private MvxRecyclerMultiSelectionAdapter _sportFilterAdapter;

        public event EventHandler FilteringRequested;

        public SportSportFilterViewModel SportFilterViewModel
        {
            get
            {
                return (SportSportFilterViewModel)this.ViewModel;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _mainView = this.BindingInflate(Resource.Layout.sport_sport_filter_layout, null);
            _context = (IMvxAndroidBindingContext)BindingContext;

            SetupSportFilterRecyclerView();

            // Removing first keeps the handler from being added twice when the view is recreated.
            SportFilterViewModel.LoadingDone -= OnDataLoadingDone;
            SportFilterViewModel.LoadingDone += OnDataLoadingDone;
            // The first link is posted to the UI thread rather than run inline.
            UiHelper.RunOnUiThread(() => LinkToViewModel());
            return _mainView;
        }

        private void OnDataLoadingDone(object sender, SportSportFilterEventArgs eventArgs)
        {
            // Missing event args count as a forced refresh.
            var isForceRefresh = eventArgs == null || eventArgs.ForceRefresh;
            UiHelper.RunOnUiThread(() => LinkToViewModel(isForceRefresh));
        }

        private void LinkToViewModel(bool forceRefresh = false)
        {
            try
            {
                if (SportFilterViewModel == null || _sportFilterRecyclerView == null || _sportFilterAdapter == null) return;
                // When the view model has no items but the list already has a source, it is kept
                // unless a refresh is forced.
                if (SportFilterViewModel.Items == null && _sportFilterRecyclerView.ItemsSource != null && !forceRefresh) return;

                // Copies the shown items before ItemsSource is replaced so they can be compared;
                // the cast throws unless the source is an ObservableCollection<AppSportVm>, and
                // the catch below logs that.
                var oldItems = _sportFilterAdapter.ItemsSource != null
                    ? new ObservableCollection<AppSportVm>((ObservableCollection<AppSportVm>)_sportFilterAdapter.ItemsSource)
                    : null;

                var updatedItems = GetUpdatedItemPositions(oldItems);

                // An empty set means no selection changed, so nothing is rebound; null means a
                // full refresh.
                if (updatedItems != null && !updatedItems.Any()) return;
                if (SportFilterViewModel.Items == null) return;

                _sportFilterAdapter.ItemsSource = SportFilterViewModel.Items;
                // Passes either the changed positions or null for a full refresh.
                _sportFilterAdapter.SynchronizeItems(updatedItems);
            }
            catch (Exception e)
            {
                Logger.LogError(e, false);
            }
        }

        /// <summary>
        /// Returns null when there were no old items or an item is new or moved, an empty set when
        /// nothing changed, and otherwise the IndexInList of each item whose IsSelected flipped;
        /// for example old [A selected at 0, B at 1] and new [A at 0, B selected at 1] give {0, 1}.
        /// </summary>
        private HashSet<int> GetUpdatedItemPositions(IReadOnlyCollection<AppSportVm> oldItems)
        {
            HashSet<int> updatedItems = oldItems != null ? new HashSet<int>() : null;

            // if the old item collection doesn't exist, do nothing
            if (oldItems == null || SportFilterViewModel.Items == null) return updatedItems;

            // get the item that has been selected/unselected and stamp its position
            foreach (var item in SportFilterViewModel.Items)
            {
                // Matches by Id, searching the old items once for each new item.
                var matchedItem = oldItems.FirstOrDefault(x => x.Id == item.Id);

                // a missing or moved item means the whole list has to be refreshed
                if (matchedItem == null || matchedItem.IndexInList != item.IndexInList)
                {
                    // One missing or moved item drops all positions gathered so far.
                    updatedItems = null;
                    break;
                }
                if (matchedItem.IsSelected != item.IsSelected)
                {
                    updatedItems.Add(item.IndexInList);
                }
            }
            return updatedItems;
        }

        private void SetupSportFilterRecyclerView()
        {
            _sportFilterRecyclerView = _mainView.FindViewById<MvxRecyclerView>(Resource.Id.sport_sport_filter);

            _sportFilterAdapter = new MvxRecyclerMultiSelectionAdapter(_context, SportFilterViewModel)
            {
                ItemTemplateId = Resource.Layout.sport_sport_filter_item,
                SelectedItemTemplateId = Resource.Layout.sport_sport_filter_selected_item
            };

            _sportFilterRecyclerView.Adapter = _sportFilterAdapter;

            _sportFilterAdapter.PositionChanged -= OnSportSelectionChanged;
            _sportFilterAdapter.PositionChanged += OnSportSelectionChanged;

            // Horizontal orientation makes the sports a side-scrolling strip.
            var layoutManager = new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Horizontal };

            _sportFilterRecyclerView.SetLayoutManager(layoutManager);

            if (_firstVisibleIndexRestored > -1)
            {
                _sportFilterRecyclerView.ScrollToPosition(_firstVisibleIndexRestored);
            }
        }

        private void OnSportSelectionChanged(object sender, EventArgs e)
        {
            // Events without a sender are ignored.
            if (sender == null) return;
            OnFilteringRequested(EventArgs.Empty);
            SportFilterViewModel.PublishSportFilterMessageIfNeeded();
        }

        private void OnFilteringRequested(EventArgs e)
        {
            var handler = FilteringRequested;
            handler?.Invoke(this, e);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            if (savedInstanceState == null)
                return;

            // A bundle without the key gives 0, so the list then scrolls to the first item.
            _firstVisibleIndexRestored = savedInstanceState.GetInt("firstVisiblePosSportFilter");
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            var layoutManager = _sportFilterRecyclerView?.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager == null)
                return;

            // Saved only when the list has a LinearLayoutManager.
            outState.PutInt("firstVisiblePosSportFilter", layoutManager.FindFirstVisibleItemPosition());
        }
    }
}
