/*
 * Shows live events in a RecyclerView fed by the view model's flat sticky list, with a filter
 * child fragment above it. OnCreateView queues the filter fragment, then inflates and binds the
 * list and attaches two scroll listeners. One asks the view model to load more data once the end
 * of the list is reached; the other collapses or expands the filter layouts. Item clicks go to the
 * view model's LineTouch and can also trigger that load. The filter fragment's saved state and its
 * FilteringRequested event, which scrolls the list back to the top, follow this fragment's own
 * lifecycle.
 */
using System;
using System.Windows.Input;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Helpers;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Java.Lang;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Fragment = Android.App.Fragment;

namespace Sport.AppAndroid.Core.Views
{
	[MvxOwnedViewModelFragment]
	[MvxViewFor(typeof (SportLivesViewModel))]
	[Register("sport.appandroid.core.views.SportLivesFragment")]
	public class SportLivesFragment : SportBaseFragmentWithTimerWithRecyclerView
	{
		private MvxRecyclerViewWithScrollControl _recyclerView;
		private SportSportFilterFragment _sportFilterFragment;
		private CollapseContentOnRecyclerViewScroll _scrollListener;
		private LivesRecyclerScroll _livesRecyclerScroll;
		private SportRecyclerAdapter _adapter;

		public SportLivesViewModel SportLivesViewModel
		{
			get { return (SportLivesViewModel) ViewModel; }
		}

		public override MvxRecyclerViewWithScrollControl RecyclerView
		{
			get { return _recyclerView; }
		}

		protected override int MagicalOffset
		{
			get { return 9; }
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			InitFragments();
			var mainView = SetupExpandableListView();
			AddOnScrollListeners(mainView);
			return mainView;
		}

		private View SetupExpandableListView()
		{
			var view = this.BindingInflate(Resource.Layout.sport_lives_layout, null);
			_recyclerView = view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_live_upcoming_events_list);
			if (_recyclerView != null)
			{
				SetRecycledViewDefaults(RecyclerView);
				_adapter = new SportRecyclerAdapter((IMvxAndroidBindingContext) BindingContext)
				{
					ItemsSource = SportLivesViewModel.FlatStickyNoGroups,
					ItemClick = OnItemClickCommand
				};
				_adapter.Init(null, Activity);
				_recyclerView.SetAdapter(_adapter);
				// Subscribed only when the list view was found; OnDestroyView removes it.
				SportBaseWithFlatStickyGroupsViewModel.PropertyChanged += ViewModel_PropertyChanged;
			}
			return view;
		}

		public ICommand OnItemClickCommand
		{
			get
			{
				// A new command is built on each read. After LineTouch runs, a click on a sticky
				// header for which IsAllGroupClosedButItem holds forces the one-time load without
				// scrolling to the end.
				return new MvxCommand<object>(item =>
				{
					SportLivesViewModel.LineTouch.Execute(item);
					var stickyHeader = item as AppStickyHeader;
					if (stickyHeader != null && SportLivesViewModel.IsAllGroupClosedButItem(stickyHeader))
						_livesRecyclerScroll.LoadAllDataIfNeeded();
				});
			}
		}

		private void AddOnScrollListeners(View mainView)
		{
			// The listener invokes ResetTimerAction only after a load succeeds.
			_livesRecyclerScroll = new LivesRecyclerScroll(SportLivesViewModel, ResetTimerAction);
			_recyclerView.AddOnScrollListener(_livesRecyclerScroll);
			var filtersLayout = mainView.FindViewById<RelativeLayout>(Resource.Id.sport_lives_filters);
			var bottomBar = mainView.FindViewById<RelativeLayout>(Resource.Id.sport_lives_filters_collapse);
			var expandBar = mainView.FindViewById<RelativeLayout>(Resource.Id.sport_lives_filters_expand);
			_scrollListener = new CollapseContentOnRecyclerViewScroll(filtersLayout, bottomBar, expandBar, false, true);
			_recyclerView.AddOnScrollListener(_scrollListener);
		}

		private void InitFragments()
		{
			var transaction = FragmentManager.BeginTransaction();
			// The child is created from its Java class name and given the filter view model as
			// DataContext, and its filter requests scroll this list to the top.
			_sportFilterFragment = (SportSportFilterFragment) Fragment.Instantiate(Activity, Class.FromType(typeof (SportSportFilterFragment)).Name, null);
			_sportFilterFragment.DataContext = SportLivesViewModel.SportFilterViewModel;
			_sportFilterFragment.FilteringRequested += ScrollRecyclerViewToTop;
			transaction.Replace(Resource.Id.sport_lives_sport_filter, _sportFilterFragment, "sport_filter");
			// CommitAllowingStateLoss lets the transaction go through even after the host's state
			// has been saved.
			transaction.CommitAllowingStateLoss();
		}

		private void ScrollRecyclerViewToTop(object sender, EventArgs eventArgs)
		{
			// CanScrollVertically(-1) is true only when the list is not already at the top, so
			// nothing is posted when no scroll is needed.
			if (_recyclerView.CanScrollVertically(-1))
				UiHelper.RunOnUiThread(() => _recyclerView.GetLayoutManager().ScrollToPosition(0));
		}

		public override void OnDestroyView()
		{
			SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			if (_recyclerView != null)
			{
				if (_scrollListener != null) _recyclerView.RemoveOnScrollListener(_scrollListener);
				if (_livesRecyclerScroll != null) _recyclerView.RemoveOnScrollListener(_livesRecyclerScroll);
			}
			_sportFilterFragment.FilteringRequested -= ScrollRecyclerViewToTop;
			base.OnDestroyView();
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);
			// The child shares this fragment's bundle, so its state is restored and saved together
			// with the parent's.
			_sportFilterFragment.OnViewStateRestored(savedInstanceState);
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			_sportFilterFragment.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// Allows one successful load per listener instance. OnCreateView creates a new listener,
		/// so a recreated view can load again.
		/// </summary>
		private class LivesRecyclerScroll : RecyclerView.OnScrollListener
		{
			private readonly SportLivesViewModel _sportLivesViewModel;
			private readonly Action _resetTimer;
			private bool _loadAllDataDone;

			public LivesRecyclerScroll(SportLivesViewModel sportLivesViewModel, Action resetTimer)
			{
				_sportLivesViewModel = sportLivesViewModel;
				_resetTimer = resetTimer;
			}

			public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
			{
				var llm = recyclerView.GetLayoutManager() as LinearLayoutManager;
				// The position checks below need a LinearLayoutManager; with any other manager the
				// scroll is ignored.
				if (llm == null) return;
				var visibleItemCount = llm.ChildCount;
				var totalItemCount = llm.ItemCount;
				var pastVisibleItems = llm.FindFirstVisibleItemPosition();
				// Fires at the end of the list: with 10 rows on screen, the first visible at
				// position 40 and 50 items in total, 10 + 40 >= 50 starts the load.
				if ((!_loadAllDataDone) && (visibleItemCount + pastVisibleItems >= totalItemCount))
				{
					LoadAllDataIfNeeded();
				}
			}

			public void LoadAllDataIfNeeded()
			{
				if (!_loadAllDataDone)
				{
					// LoadMoreCommand reports success as a bool. Only on true are the timer reset
					// and the flag set, so a false result lets the next scroll or header click
					// retry.
					var result = _sportLivesViewModel.LoadMoreCommand();
					if (result)
					{
						_resetTimer();
						_loadAllDataDone = true;
					}
				}
			}
		}
	}
}
