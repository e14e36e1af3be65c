/*
 * Abstract base view model that runs a shared loading workflow when it starts, while subclasses
 * supply the actual load through Loading and report success through IsLoadingSuccess. StartAsync
 * raises CounterLoading, runs LoadWithRetry, checks success and, if needed, loads navigation ids,
 * then always lowers the counter, sets DataLoadingDone and raises EventDataLoadingDone.
 * Cancellation passes through LoadWithRetry and becomes EventDataLoadingCancel. Other load errors
 * are logged and given to ErrorHandler, which may call RetryAsync. IsFirstLoadingDataDone is
 * shared by both load paths, so only the first successful load is requested with forceRefresh
 * false.
 */
using System;
using System.Collections.Generic;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using Apps.Core.Log;
using System.Diagnostics;

namespace Global.Core
{
    public abstract class GlobalViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Becomes true after the first successful Loading call; later loads pass it as
        /// forceRefresh, so they ask for a forced refresh.
        /// </summary>
        protected bool IsFirstLoadingDataDone;
        private int _counterLoading;
        private bool _isLoading;
        private bool _loadNavigationIdsDone;

        /// <summary>
        /// Reset to false after every load attempt, whether it succeeds or fails, by both
        /// LoadWithRetry and RetryAsync.
        /// </summary>
        protected bool IsLoadingData { get; set; }

        protected GlobalViewModelBase()
        {
            LeftNavigationIds = new List<int>();
            RightNavigationIds = new List<int>();

            // Subclasses see the betting slip as visible unless they change this flag.
            IsBettingSlipVisible = true;
            IsFirstLoadingDataDone = false;
        }

        /// <summary>
        /// Counts loads in progress; IsLoading follows it, so with two overlapping loads (counter
        /// 2) IsLoading stays true until both have decremented it back to 0.
        /// </summary>
        public int CounterLoading
        {
            get { return _counterLoading; }
            set
            {
                _counterLoading = value;
                RaisePropertyChanged(() => CounterLoading);
                IsLoading = CounterLoading > 0;
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // Notifies only on an actual change, so counter moves from 2 to 1 raise no
                // IsLoading notification.
                if (_isLoading != value)
                {
                    _isLoading = value;
                    RaisePropertyChanged(() => IsLoading);
                }
            }
        }

        public bool DataLoadingDone { get; set; }

        public event EventHandler EventDataLoadingDone;

    	protected virtual void OnEventDataLoadingDone(EventArgs e)
    	{
    		// Copying the delegate to a local keeps the null check and the call on the same
    		// instance even if subscribers change in between.
    		EventHandler handler = EventDataLoadingDone;
    		if (handler != null)
    		{
    			handler(this, e);
    		}
    	}

        public event EventHandler EventDataLoadingCancel;

		protected virtual void OnEventDataLoadingCancel(EventArgs e)
    	{
    		EventHandler handler = EventDataLoadingCancel;
    		if (handler != null)
    		{
    			handler(this, e);
    		}
    	}

        public event EventHandler EventDataLoadingStarted;

        protected virtual void OnEventDataLoadingStarted(EventArgs e)
        {
            EventHandler handler = EventDataLoadingStarted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public int NavigationId { get; set; }

        public bool LoadNavigationIdsDone
        {
            get
            {
                return _loadNavigationIdsDone;
            }
            set
            {
                _loadNavigationIdsDone = value;
                RaisePropertyChanged(() => LoadNavigationIdsDone);
            }
        }

        public List<int> LeftNavigationIds { get; set; }

        public List<int> RightNavigationIds { get; set; }

        public bool LoadNavigationIdsRequired { get; set; }

        protected bool IsBettingSlipVisible { get; set; }

        protected override async Task StartAsync()
        {
            await LoadingWorkFlow();
        }

        /// <summary>
        /// Every exit runs the finally block, including the early returns after a logged error or
        /// failed load and a cancellation. So the counter is always decremented and
        /// EventDataLoadingDone is always raised, with null event args.
        /// </summary>
        private async Task LoadingWorkFlow()
        {
            try
            {
                CounterLoading++;

                try
                {
                    await LoadWithRetry();
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so the outer handler can raise
                    // EventDataLoadingCancel instead of logging it as an error.
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    return;
                }

                // Even when no exception occurs, the subclass can still report failure; the
                // navigation-id step is then skipped.
                if (!IsLoadingSuccess())
                {
                    await HandleLoadingFailedAsync();
                    return;
                }

                // Navigation ids are loaded only after a successful data load, and only when a
                // subclass asks for them and they are not yet marked done.
                if (LoadNavigationIdsRequired && !LoadNavigationIdsDone)
                {
                    await LoadNavigationIds();
                }
            }
            catch (OperationCanceledException)
            {
                OnEventDataLoadingCancel(null);
            }
            finally
            {
                CounterLoading--;
                DataLoadingDone = true;
                OnEventDataLoadingDone(null);
            }
        }

        protected virtual async Task HandleLoadingFailedAsync()
        {
            await Task.FromResult(0);
        }

        private async Task LoadWithRetry()
        {
            // The error is captured here and handled after the finally block, so IsLoadingData is
            // already false when ErrorHandler offers the retry.
            Exception exception = null;
            try
            {
                await Loading(IsFirstLoadingDataDone);
                IsFirstLoadingDataDone = true;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                exception = ex;
            }
            finally
            {
                IsLoadingData = false;
            }

            if (exception != null)
            {
                // RetryAsync is passed as the retry action; whether and when it runs is decided by
                // ErrorHandler.
                await ErrorHandler.HandleAndAllowRetry(exception, RetryAsync);
            }
        }

        /// <summary>
        /// Calls to this method are dropped unless DEBUG is defined. Example: a type with Id 0 logs
        /// only its full type name, while Id 7 adds " Id=7", followed by the exception text if
        /// there is one.
        /// </summary>
        [Conditional("DEBUG")]
        private void GetErrorMessage(Exception ex)
        {
            var typeName = GetType().FullName;
            var id = Id;
            var log = string.Format("Error view model load - {0}{1}", typeName,
                (id != 0) ? (" Id=" + id) : "");
            if (ex != null)
                log += " - " + ex;

            Mvx.Error(log);
        }

        /// <summary>
        /// 0 means no id, so debug error messages leave the Id part out.
        /// </summary>
        protected virtual int Id
        {
            get
            {
                return 0;
            }
        }

        public abstract Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false);

        protected abstract bool IsLoadingSuccess();

        /// <summary>
        /// By default nothing is loaded and the task is already complete.
        /// </summary>
        protected virtual Task LoadNavigationIds()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Same load as LoadWithRetry but without catching: failures of the retry propagate to
        /// ErrorHandler's retry path, while IsLoadingData is still reset.
        /// </summary>
        private async Task RetryAsync()
        {
            try
            {
                await Loading(IsFirstLoadingDataDone);
                IsFirstLoadingDataDone = true;
            }
            finally
            {
                IsLoadingData = false;
            }
        }

    }
}
