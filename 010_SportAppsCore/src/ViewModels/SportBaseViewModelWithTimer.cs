/*
 * Drives an auto-refresh timer for sport view models without owning one. It raises
 * LiveTimerUpdateHandler with start, kill and force flags, and subscribers run the actual timer.
 * Visibility changes and foreground messages start or stop it. While the app is in the background,
 * StartTimer sends a kill instead and subscribes to RestartTimerOnForeground, so a later
 * OnRestartTimerOnForeground call restarts it. Refresh stops the timer, runs Loading, routes
 * failures to ErrorHandler (with a retry offer when forced) and restarts the timer in a finally
 * block; pull-to-refresh wraps Refresh and also maintains IsRefreshing.
 */
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.WebApi;

using Sport.Apps.Core.Services;
using Sport.Apps.Core.WebApi;

using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Apps.Core.Infrastructure;

using Sport.Apps.Core.Helpers;


using SportUserContext = Sport.Apps.Core.Infrastructure.ISportUserContext;

namespace Sport.Apps.Core.ViewModels
{
    public abstract class SportBaseViewModelWithTimer : SportBaseViewModel, IRefresh, IPullToRefresh
    {
        /// <summary>
        /// Supplies the auto-refresh interval; may be null, in which case
        /// RefreshDelayInMilliSeconds falls back to DefaultRefreshTime.
        /// </summary>
        protected readonly SportUserContext SportUserContext;

        #region implement autorefrshtimer   
        /// <summary>
        /// Starting sends (true, false, forceRefresh); StopTimer and KillTimer both send (false,
        /// true, false).
        /// </summary>
        public delegate void MyLiveTimerUpdateHandler(bool timerShouldBeStarted, bool killTimer, bool forceRefresh);
        public event MyLiveTimerUpdateHandler LiveTimerUpdateHandler;
 
        // last time refresh time

        public int LastRefreshTimeInMilliSeconds;

        /// <summary>
        /// True after a start reaches the foreground branch; false after stop, kill, or a start
        /// deferred because the app is in the background.
        /// </summary>
        public bool TimerShouldBeStarted = false;

        /// <summary>
        /// Holds HandleRestartTimerOnForeground only while a start is pending on the app returning
        /// to the foreground; raised through OnRestartTimerOnForeground.
        /// </summary>
        public event ApplicationStatus.RegisterStartedTimer RestartTimerOnForeground;

        /// <summary>
        /// 360000 ms is six minutes, used when the context is null, reports a non-positive
        /// interval, or throws.
        /// </summary>
        protected readonly int DefaultRefreshTime = 360000;

        protected SportBaseViewModelWithTimer(SportUserContext sportUserContext)
        {
            this.SportUserContext = sportUserContext;

            // Handled on the main thread; only a visible view restarts its timer here, and a
            // hidden one starts on becoming visible.
            Messenger.SubscribeOnMainThread<AppInForegroundMessage>(HandleAppInForegroundMessage);
        }

        private void HandleAppInForegroundMessage(AppInForegroundMessage obj)
        {
            if (IsVisible)
            {
                StartTimer(false);
            }
            // If the view is not visible, do nothing, because the timer will be started when the view will be visible.
        }

        private void StartTimer(bool forceRefresh = false)
        {
            TimerShouldBeStarted = true;
            // Unsubscribing first keeps at most one pending foreground subscription even if
            // StartTimer runs repeatedly while in the background.
            RestartTimerOnForeground -= HandleRestartTimerOnForeground;

            // In the background, the start is turned into a kill and deferred until
            // RestartTimerOnForeground fires.
            if (!ApplicationStatus.IsAppForeGround)
            {
                RestartTimerOnForeground += HandleRestartTimerOnForeground;
                TimerShouldBeStarted = false;
                KillTimer();
            }
            else
            {
                var handler = LiveTimerUpdateHandler; 
                if (handler != null)
                {
                    handler(true, false, forceRefresh);
                    // The refresh timestamp is recorded only when a subscriber actually received
                    // the start signal.
                    LastRefreshTimeInMilliSeconds =
                    (int)(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                }
            }
        }

        private void StopTimer()
        {
            TimerShouldBeStarted = false;
            var handler = LiveTimerUpdateHandler;
            if (handler != null)
            {
                handler(false, true, false);
            }
        }

        /// <summary>
        /// Protected so derived classes can stop the timer for good; it sends the same stop signal
        /// as StopTimer.
        /// </summary>
        protected void KillTimer()
        {
            TimerShouldBeStarted = false;
            var handler = LiveTimerUpdateHandler;
            if (handler != null)
            {
                handler(false, true, false);
            }
        }

        /// <summary>
        /// When true, every SetIsVisible(true) forces a refresh, even if the view was already
        /// visible.
        /// </summary>
        protected bool IsForceRefreshOnVisible { get; set; }

        public override void SetIsVisible(bool isVisible)
        {
            // Captured before base.SetIsVisible overwrites IsVisible, so a hidden-to-visible
            // transition can be detected.
            var oldIsVisible = IsVisible;
            base.SetIsVisible(isVisible);
            if (!IsVisible)
            {
                StopTimer();
            }
            else
            {
                var forceRefresh = false;
                //refresh only if it changes to visible and if should be refresh on visible
                if ((IsForceRefreshOnVisible || oldIsVisible == false) && IsVisible)
                {
                    // Example with a 360000 ms delay: last refresh at T and visible again at
                    // T+400000 gives 400000, not below 360000, so forceRefresh is true; at
                    // T+100000 the timer starts without forcing.
                    var currentTimeInMilliSeconds = (int) (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);

                    forceRefresh = IsForceRefreshOnVisible ||
                                   (LastRefreshTimeInMilliSeconds != default(int) &&
                                    !(currentTimeInMilliSeconds - LastRefreshTimeInMilliSeconds <
                                      RefreshDelayInMilliSeconds));
                }

                StartTimer(forceRefresh);
            }
        }

        /// <summary>
        /// Seconds from the user context converted to milliseconds: 30 gives 30000, while 0 or a
        /// negative value gives DefaultRefreshTime. Any exception from the context also yields the
        /// default.
        /// </summary>
        public virtual int RefreshDelayInMilliSeconds
        {
            get
            {
                try
                {
                    if (SportUserContext == null)
                        return this.DefaultRefreshTime;

                    var secondsPerTime = SportUserContext.AutoRefreshTimeInSecondsGeneral;
                    return secondsPerTime > 0 ? secondsPerTime*1000 : DefaultRefreshTime;
                }
                catch
                {
                    return this.DefaultRefreshTime;
                }
            }
        }
        #endregion

        public Task NavigateToLive(int liveId)
        {
            var args = new SportNavigationArgs
            {
                NavigationId = liveId,
                ViewModelType = typeof(SportLiveViewModel).FullName
            };

            // The detail view model receives the live view model's type name and the id, and the
            // returned task is already complete.
            ShowViewModel<SportDetailViewModel>(args);
            return Task.FromResult(0);
        }

        public Task NavigateToCompetition(int competitionId)
        {
            // ISportApiClientProxy is resolved from the MvvmCross container on each call.
            return CompetitionNavigationHelper.NavigateToCompetition(this, Cirrious.CrossCore.Mvx.Resolve<ISportApiClientProxy>(), competitionId);
        }

        public Task NavigateToPreLive(int preLiveId)
        {
            var args = new SportNavigationArgs
            {
                NavigationId = preLiveId,
                ViewModelType = typeof(SportMatchViewModel).FullName
            };

            ShowViewModel<SportDetailViewModel>(args);
            return Task.FromResult(0);
        }
        
        public virtual async Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false)
        {
            // When offline, only IsRefreshing is cleared; the timer is left as it is.
            if (this.IsNetworkConnectedIfNotthenDisplay())
            {
                if (!ApplicationStatus.IsAppForeGround)
                {
                    // Refreshing in the background is skipped and the timer killed, mirroring
                    // StartTimer's background branch.
                    KillTimer();
                    return;
                }
                try
                {
                    // The timer is stopped so it cannot fire during the load; the finally block
                    // restarts it without forcing.
                    StopTimer();
                    Exception exception = null;

                    try
                    {
                        await DoRefreshAndUpdatePropertiesAsync(forceRefresh, showsLoadingBar);
                    }
                    catch (Exception ex) //bubble-up workaround 
                    {
                        // The exception is kept and handled after the try block, so the awaited
                        // retry dialog runs outside the catch.
                        exception = ex;
                    }

                    if (exception != null)
                    {
                        // Only forced refreshes (pull-to-refresh) offer a retry; errors in the
                        // retry itself go to plain Handle.
                        if (forceRefresh)
                        {
                            Func<Task> retryAsyncFunc = async () =>
                            {
                                try
                                {
                                    await DoRefreshAndUpdatePropertiesAsync(forceRefresh, showsLoadingBar);
                                }
                                catch (Exception ex) //bubble-up workaround 
                                {
                                    base.ErrorHandler.Handle(ex);
                                }
                            };
                            await ErrorHandler.HandleAndAllowRetry(exception, retryAsyncFunc);         
                        }
                        else
                        {
                            ErrorHandler.Handle(exception);
                        }
                    }
                }
                finally
                {
                    StartTimer();
                }
            }
            else
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// On failure, CounterLoading is reset to 0 before rethrowing so Refresh can report the
        /// error. IsLoadingData is cleared either way.
        /// </summary>
        private async Task DoRefreshAndUpdatePropertiesAsync(bool forceRefresh, bool showsLoadingBar)
        {
            try
            {
                await Loading(forceRefresh, showsLoadingBar, true); 
            }
            catch
            {
                CounterLoading = 0;
                throw;
            }
            finally
            {
                IsLoadingData = false;
            }
        }

        #region implement ISportEventsViewmodel

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }
        
        private AsyncCommand _pullToRefreshCommand;
        public ICommand PullToRefreshCommand 
        {
            get
            {
                // Created once and reused, so the command's state persists across bindings.
                _pullToRefreshCommand = _pullToRefreshCommand ?? new AsyncCommand(DoPullToRefreshCommandAsync);
                return _pullToRefreshCommand;
            }
        }

        private async Task DoPullToRefreshCommandAsync()
        {
            // StopTimer here and inside Refresh both send the stop signal; the finally block
            // restarts the timer even if Refresh throws.
            StopTimer();

            IsRefreshing = true;

            try
            {
                await Refresh(forceRefresh: true);
                // Reached only when Refresh completes without throwing; Refresh handles load
                // errors itself, so a failed load still updates the timestamp.
                LastRefreshTimeInMilliSeconds = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
            }
            catch
            {
                CounterLoading = 0;
            }
            finally
            {
                IsLoadingData = false;
                IsRefreshing = false;
                StartTimer();
            }
        }
        #endregion

        #region protected Method

        /// <summary>
        /// Restarts the timer of a view model that deferred its start while in the background; does
        /// nothing if no start is pending.
        /// </summary>
        protected void OnRestartTimerOnForeground(bool forcerefresh)
        {
            if (RestartTimerOnForeground != null)
                RestartTimerOnForeground(forcerefresh);
        }

        private void HandleRestartTimerOnForeground(bool forcerefresh)
        {
            StartTimer(forcerefresh);
        }
        #endregion Method

        #region Cleanup & Dispose

        public override void CleanUp()
        {
            base.CleanUp();
            // The kill is sent before the events are cleared so current subscribers still receive
            // it.
            KillTimer();
            RestartTimerOnForeground = null;
            LiveTimerUpdateHandler = null;
        }

        public override void Dispose()
        {
            // CleanUp runs before base disposal so timer subscribers are released first.
            CleanUp();
            base.Dispose();
        }
        #endregion


        public object LastScrollPosition { get; set; }
    }
}
