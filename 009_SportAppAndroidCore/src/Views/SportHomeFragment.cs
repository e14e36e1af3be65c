/*
 * Shows the sport home list in a RecyclerView, with optional partner-banner and carousel header
 * rows. The list's adapter is built only after the view model's flat list has data. The view
 * model's EventDataLoadingDone event drives setup: lifecycle methods subscribe and unsubscribe it,
 * and its handler builds the adapter, wires the adapter's start and stop carousel events, then
 * unsubscribes itself. A single-thread scheduled executor moves the carousel forward on the UI
 * thread while it is visible, and pause, detach and view destruction all stop that executor.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Helpers;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Java.Util.Concurrent;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [Register("sport.appandroid.core.views.SportHomeFragment")]
	[MvxViewFor(typeof(SportHomeViewModel))]
	[MvxOwnedViewModelFragment]
    public class SportHomeFragment : SportBaseFragmentWithTimerWithRecyclerView
    {
        private View _view;
		private IScheduledExecutorService _carouselTimer;
		private MvxRecyclerViewWithScrollControl _recyclerView;
		private SportRecyclerAdapter _sportRecyclerAdapter;

		public SportHomeViewModel SportHomeViewModel
		{
			get { return (SportHomeViewModel) ViewModel; }
		}

		public override MvxRecyclerViewWithScrollControl RecyclerView
		{
			get { return _recyclerView; }
		}

		protected override int MagicalOffset
		{
			get { return 0; }
		}
		private void StartTimerCarousel()
		{
			// The only caller, RestartTimerCarousel, kills the old executor first, so this creates
			// a fresh one and schedules never stack.
			_carouselTimer = _carouselTimer ?? Executors.NewSingleThreadScheduledExecutor();
			var slideDuration = SportHomeViewModel.SlideDuration;
			// Initial delay and period are both SlideDuration milliseconds: with 5000 the first
			// slide moves after 5 s and then every 5 s.
			_carouselTimer.ScheduleAtFixedRate(new Java.Lang.Runnable(TimerCarouselScheduleRunnable), slideDuration,
				slideDuration, TimeUnit.Milliseconds);
		}

		/// <summary>
		/// Runs on the executor's background thread, so it only checks state and hands the scroll
		/// to the UI thread. It skips the tick when the fragment is detached, the adapter is not
		/// built or has been cleared, or either visibility flag is false.
		/// </summary>
		private void TimerCarouselScheduleRunnable()
		{
			if (Activity == null) return;
			if (_sportRecyclerAdapter == null || !SportHomeViewModel.IsCarouselVisible || !SportHomeViewModel.IsVisible) return;
			UiHelper.RunOnUiThreadFromActivity(Activity, () =>
			{
				_sportRecyclerAdapter.AutoScrollCarousel();
			});
		}

		public override void OnDetach()
		{
			SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
			KillTimerCarousel();
			base.OnDetach();
		}

		public void KillTimerCarousel()
		{
			// A shut-down executor cannot take new tasks, so the field is cleared to make the next
			// start create a new one. When no timer exists this does nothing.
			if (_carouselTimer != null)
			{
				_carouselTimer.Shutdown();
				_carouselTimer.Dispose();
				_carouselTimer = null;
			}
		}

		private void SportRecyclerAdapterStartTimerCarouselEvent(object sender, EventArgs e)
		{
			RestartTimerCarousel();
		}

		private void SportRecyclerAdapterStopTimerCarouselEvent(object sender, EventArgs e)
		{
			KillTimerCarousel();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Removing before adding keeps the handler subscribed once when the view is recreated.
			SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
			SportHomeViewModel.EventDataLoadingDone += DataLoadingDone;
			base.OnCreateView(inflater, container, savedInstanceState);
			_view = this.BindingInflate(Resource.Layout.sport_home_layout, null);
			_recyclerView = _view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_home_markets_list);
			_recyclerView.HasFixedSize = true;
			var llm = new LinearLayoutManager(Activity);
			_recyclerView.SetLayoutManager(llm);
			return _view;
		}

		private void DataLoadingDone(object sender1, EventArgs e)
		{
			// With no items yet the handler returns while still subscribed, so a later
			// EventDataLoadingDone can finish the setup.
			if(SportHomeViewModel.FlatStickyNoGroups == null) return;
			if (SportHomeViewModel.FlatStickyNoGroups.Count < 1) return;
			// BindHeader is posted to the UI thread, and the adapter hookups run in the same post
			// right after it, so they attach to the adapter it has just built.
			SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			SportBaseWithFlatStickyGroupsViewModel.PropertyChanged += ViewModel_PropertyChanged;
			UiHelper.RunOnUiThread(() =>
			{
				BindHeader();
				_sportRecyclerAdapter.StartTimerCarouselEvent -= SportRecyclerAdapterStartTimerCarouselEvent;
				_sportRecyclerAdapter.StartTimerCarouselEvent += SportRecyclerAdapterStartTimerCarouselEvent;
				_sportRecyclerAdapter.StopTimerCarouselEvent -= SportRecyclerAdapterStopTimerCarouselEvent;
				_sportRecyclerAdapter.StopTimerCarouselEvent += SportRecyclerAdapterStopTimerCarouselEvent;
			});
			StartTimerIfIsVisible();
			// Unsubscribing after a successful run makes setup happen once per subscription.
			// OnCreateView and OnResume subscribe again.
			SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
		}

		private void BindHeader()
		{
			var showCarousel = SportHomeViewModel.IsCarouselVisible;
			var hasBannerPartner = !string.IsNullOrEmpty(SportHomeViewModel.PartnerBanner);
			var headerLayouts = new List<int>();
			// Banner comes before carousel: with a non-empty banner and a visible carousel the
			// list is [partner banner, carousel]; with neither it is empty.
			if (hasBannerPartner) headerLayouts.Add(Resource.Layout.global_partnerbanner_layout);
			if (showCarousel)
			{
				headerLayouts.Add(Resource.Layout.sport_home_carousel_layout);
				RestartTimerCarousel();
			}
			// Every call replaces the adapter with a new one, which is why the carousel event
			// hookups have to follow each BindHeader.
			_sportRecyclerAdapter = new SportRecyclerAdapter((IMvxAndroidBindingContext) BindingContext)
			{
				ItemsSource = SportHomeViewModel.FlatStickyNoGroups,
				ItemClick = SportHomeViewModel.LineTouch
			};
			_sportRecyclerAdapter.Init(headerLayouts, Activity);
			_recyclerView.SetAdapter(_sportRecyclerAdapter);
		}

		public override void OnResume()
		{
			try
			{
				SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
				SportHomeViewModel.EventDataLoadingDone += DataLoadingDone;
			}
			catch (Exception e)
			{
				Logger.LogError(e, false);
			}
			base.OnResume();
			// The banner fetch is not awaited, so the BindHeader posted next uses whatever
			// PartnerBanner holds when the post runs.
			var task = System.Threading.Tasks.Task.Run(() => SportHomeViewModel.GetPartnerBanner());
			UiHelper.RunOnUiThread(BindHeader);
		}

		private void RestartTimerCarousel()
		{
			KillTimerCarousel();
			StartTimerCarousel();
		}

		public override void OnPause()
	    {
			SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
			// No carousel ticks run while the fragment is paused.
			KillTimerCarousel();
			base.OnPause();
	    }

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);
			// Execute again to maintain state after OrientationChanged
			DataLoadingDone(this, EventArgs.Empty);
		}

		public override void OnDestroyView()
		{
			SportBaseWithFlatStickyGroupsViewModel.PropertyChanged -= ViewModel_PropertyChanged;
			SportHomeViewModel.EventDataLoadingDone -= DataLoadingDone;
			KillTimerCarousel();
			if (_sportRecyclerAdapter != null)
			{
				_sportRecyclerAdapter.StartTimerCarouselEvent -= SportRecyclerAdapterStartTimerCarouselEvent;
				_sportRecyclerAdapter.StopTimerCarouselEvent -= SportRecyclerAdapterStopTimerCarouselEvent;
				// Clearing the field also makes the adapter check in TimerCarouselScheduleRunnable
				// skip any tick that still arrives.
				_sportRecyclerAdapter = null;
			}
			base.OnDestroyView();
		}
	}
}
