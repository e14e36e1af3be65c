/*
 * Runs a periodic refresh of the fragment's view model on a single-thread Java scheduled executor,
 * and locks list scrolling while each refresh runs. The view model drives the timer through its
 * LiveTimerUpdateHandler event, which OnCreateView subscribes and the teardown callbacks
 * unsubscribe; the handler restarts, stops or shuts down the executor. Each tick calls Refresh on
 * the view model, stamps LastRefreshTimeInMilliSeconds and restores the scroll position captured
 * before the refresh. Subclasses supply the scroll lock, the scrolling check and the scroll
 * position hooks. Every stop path sets _timer back to null, which is what lets StartTimer create a
 * fresh executor.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using AppAndroid.Core.Views;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Infrastructure;
using Global.Core.ViewModels;
using Java.Util.Concurrent;
using Sport.Apps.Core.ViewModels;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using static AppAndroid.Core.Helpers.UiHelper;
using Exception = Java.Lang.Exception;

namespace Sport.AppAndroid.Core.Views
{
    public abstract class SportBaseFragmentWithTimer : BaseFragment
    {
        /// <summary>
        /// Null until StartTimer creates the executor, and null again after StopTimer;
        /// StartTimerIfIsVisible and the kill step of LiveTimerUpdateHandler test it for null to
        /// decide whether an executor exists.
        /// </summary>
        private IScheduledExecutorService _timer;
        /// <summary>
        /// True for the duration of each tick's refresh, and set back to false in that tick's
        /// finally block.
        /// </summary>
        protected bool IsRefreshing;



        /// <summary>
        /// The tick uses these to lock the list: DisableScroll before Refresh, EnableScroll in the
        /// finally block, and ticks that are not forced are skipped while IsCurrentlyScrolling
        /// returns true.
        /// </summary>
        protected abstract void EnableScroll();
        protected abstract void DisableScroll();
        protected abstract bool IsCurrentlyScrolling();

        protected virtual void SetIsRefreshing(bool isRefreshing)
        {
            IsRefreshing = isRefreshing;
        }

        /// <summary>
        /// Gives the list a fixed size, a vertical LinearLayoutManager and a pool of up to 20
        /// recycled holders for each listed layout; pool limits are keyed by view type, so they
        /// only apply where the adapter's view type equals the layout resource id.
        /// </summary>
        public void SetRecycledViewDefaults(RecyclerView recyclerView)
        {
            recyclerView.HasFixedSize = true;

            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);

            var viewPool = recyclerView.GetRecycledViewPool();
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_live_flat_liteScore_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_live_flat_competition_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_date_competition_header_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_calendar_flat_x3_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_calendar_flat_x2_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_calendar_flat_x1_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_x1_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_x2_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_x3_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_bet_now_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_header_item, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_suspended_layout, 20);
            viewPool.SetMaxRecycledViews(Resource.Layout.sport_flat_market_triple_selection_carousel_layout, 20);
        }

        /// <summary>
        /// Hard cast of ViewModel: a null ViewModel gives null, but a ViewModel not derived from
        /// SportBaseViewModelWithTimer throws InvalidCastException.
        /// </summary>
        public SportBaseViewModelWithTimer RefreshableViewModel => (SportBaseViewModelWithTimer)ViewModel;

        /// <summary>
        /// The base versions report -1 and ignore restores, so in a fragment without a list a tick
        /// captures -1 and restores nothing.
        /// </summary>
        public virtual int GetScrollPostion()
        {
            return -1;
        }

        public virtual int GetScrollPositionFromRecyclerView()
        {
            return -1;
        }

        public virtual void SetScrollPostion(int position)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Removing before adding keeps exactly one subscription when the view is created again
            // for the same view model.
            if (RefreshableViewModel != null)
            {
                RefreshableViewModel.LiveTimerUpdateHandler -= LiveTimerUpdateHandler;
                RefreshableViewModel.LiveTimerUpdateHandler += LiveTimerUpdateHandler;
            }

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        protected void StartTimerIfIsVisible()
        {
            // Starts only when the view model reports it is visible and no executor exists;
            // RefreshableViewModel must be non-null here because it is dereferenced without a
            // check.
            if (RefreshableViewModel.IsVisible && _timer == null) ResetTimer();
        }

        /// <summary>
        /// With timershouldbestarted false the timer is stopped, which already nulls _timer, so the
        /// kill step below only acts after a restart: for example (true, true, false) creates a new
        /// executor and then shuts it down again.
        /// </summary>
        protected void LiveTimerUpdateHandler(bool timershouldbestarted, bool killtimer, bool forceRefresh)
        {
            if (timershouldbestarted)
            {
                ResetTimer(forceRefresh);
            }
            else
            {
                StopTimer();
            }

            if (!killtimer || _timer == null) return;
            _timer?.Shutdown();
            _timer?.Dispose();
            _timer = null;
        }

        protected void StartTimer(bool refreshIfTheDataAreLoaded = false)
        {
            try
            {
                if (refreshIfTheDataAreLoaded)
                {
                    // Runs one forced refresh right away, ignoring the scrolling check;
                    // TimerScheduleRunnable is async void, so scheduling below does not wait for
                    // that refresh to finish.
                    TimerScheduleRunnable(true);
                }

                // Reuses an existing executor; after StopTimer it is null and a new one is
                // created.
                _timer = _timer ?? Executors.NewSingleThreadScheduledExecutor();
                if (RefreshableViewModel == null) return;

                var refreshDelayInMilliSeconds = RefreshableViewModel.RefreshDelayInMilliSeconds;
                // A delay of 0 or less schedules nothing. With 5000, the first tick runs 5000 ms
                // after scheduling and then every 5000 ms, on the executor's thread.
                if (refreshDelayInMilliSeconds > 0)
                {
                    _timer?.ScheduleAtFixedRate(new Java.Lang.Runnable(TimerScheduleRunnable),
                        refreshDelayInMilliSeconds, refreshDelayInMilliSeconds, TimeUnit.Milliseconds);
                }
            }
            catch (Exception ex)
            {
                // Because of the alias at the top of the file, this catch only handles
                // Java.Lang.Exception, not other .NET exceptions.
                ex.LogError(false);
            }
        }

        /// <summary>
        /// The Runnable body for scheduled ticks, which are never forced.
        /// </summary>
        private void TimerScheduleRunnable()
        {
            TimerScheduleRunnable(false);
        }

        /// <summary>
        /// Nothing awaits this async void method, so every failure has to be caught here. The inner
        /// catch zeroes CounterLoading, the finally block always unlocks scrolling and clears the
        /// refreshing flag, and the outer catch covers the Activity and scrolling checks.
        /// </summary>
        private async void TimerScheduleRunnable(bool forceEvenIfScrolling)
        {
            try
            {
                if (Activity != null && (!IsCurrentlyScrolling() || forceEvenIfScrolling))
                {
                    try
                    {
                        if (RefreshableViewModel != null)
                        {
                            // CounterLoading goes up by one before the refresh and down by one
                            // after it succeeds; a failed refresh resets it to 0 in the catch
                            // below.
                            RefreshableViewModel.CounterLoading++;
                            DisableScroll();
                            SetIsRefreshing(true);
                            // The position is read before Refresh changes the data and handed to
                            // SetScrollPostion once the refresh completes.
                            var scrollPos = GetScrollPositionFromRecyclerView();
                            await RefreshableViewModel.Refresh(forceEvenIfScrolling);
                            // Stamped only after a successful refresh, as local DateTime ticks
                            // divided into milliseconds.
                            RefreshableViewModel.LastRefreshTimeInMilliSeconds =
                                (int)(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                            SetScrollPostion(scrollPos);
                            RefreshableViewModel.CounterLoading--;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        if (RefreshableViewModel != null) RefreshableViewModel.CounterLoading = 0;
                        ex.LogError(false);
                    }
                    finally
                    {
                        SetIsRefreshing(false);
                        EnableScroll();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.LogError(false);
            }
        }

        public void StopTimer()
        {
            // Returns at once when no executor exists, so the teardown callbacks can all call it,
            // in any order.
            if (_timer == null) return;
            _timer?.Shutdown();
            _timer?.Dispose();
            _timer = null;
        }

        private void ResetTimer(bool forceRefresh = false)
        {
            // Stopping first keeps a single schedule: otherwise StartTimer would reuse the running
            // executor and add a second fixed-rate schedule to it.
            StopTimer();
            StartTimer(forceRefresh);
        }

        protected void ResetTimerAction()
        {
            // Restarts the timer with an immediate forced refresh ahead of the regular schedule.
            ResetTimer(true);
        }

        public override void OnDestroy()
        {
            // OnDestroyView, OnDestroy and Dispose each unsubscribe and stop the timer; repeating
            // these steps changes nothing, since removing an absent handler does nothing and
            // StopTimer returns when _timer is null.
            if (RefreshableViewModel != null) RefreshableViewModel.LiveTimerUpdateHandler -= LiveTimerUpdateHandler;
            StopTimer();
            base.OnDestroy();
        }

        public override void OnDetach()
        {
            // Stops ticks once the fragment leaves its activity; a tick that still runs also skips
            // its work while Activity is null.
            StopTimer();
            base.OnDetach();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopTimer();
                if (RefreshableViewModel != null) RefreshableViewModel.LiveTimerUpdateHandler -= LiveTimerUpdateHandler;
            }

            base.Dispose(disposing);
        }

        public override void OnDestroyView()
        {
            if (RefreshableViewModel != null) RefreshableViewModel.LiveTimerUpdateHandler -= LiveTimerUpdateHandler;
            StopTimer();
            base.OnDestroyView();
        }
    }
}
