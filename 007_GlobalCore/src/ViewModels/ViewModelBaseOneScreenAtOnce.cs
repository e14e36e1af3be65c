/*
 * Base view model that allows one pending operation at a time. Every execution cancels the pending
 * token source, creates a new one with the default timeout, and hands its token to the task.
 * EndOfExceute disposes the source when execution ends, and CleanUp and Dispose do the same. All
 * access to the token source goes through a static lock, which is shared by every instance of
 * every subclass. Loading does nothing, and loading counts as successful whenever the view model
 * is not busy.
 */
using Apps.Core.Infrastructure.Commands;
using Apps.Core.WebApi;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.ViewModels
{
    public abstract class ViewModelBaseOneScreenAtOnce : GlobalViewModelBase, ICancellable
    {
        private static readonly object Locker = new object();

        private CancellationTokenSource _cancellationTokenSource;

        protected override Task<T> InternalExecuteTask<T>(Func<CancellationToken, Task<T>> task)
        {
            CreateNewCancellationTokenAndCancelExisting();

            // If the new source is already cancelled, for example by its timeout or by another
            // call, the task is skipped and default(T) is returned.
            return _cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested
                ? task(_cancellationTokenSource.Token)
                : Task.FromResult(default(T));
        }

        protected override async Task InternalExecuteTask(Func<CancellationToken, Task> task)
        {
            CreateNewCancellationTokenAndCancelExisting();

            if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
            {
                await task(_cancellationTokenSource.Token);
            }
        }

        protected override void EndOfExceute()
        {
            DisposePendingCancellationToken();
        }

        protected virtual void CreateNewCancellationTokenAndCancelExisting()
        {
            CancelPendingOperations();
            lock (Locker)
            {
                // DefaultTimeout makes the source cancel itself after that delay, so a long call
                // is cut off.
                _cancellationTokenSource = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout);
            }
        }

        public virtual void DisposePendingCancellationToken()
        {
            lock (Locker)
            {
                try
                {
                    if (_cancellationTokenSource == null) return;
                    _cancellationTokenSource.Dispose();
                    // Cleared after disposal so later cancel or dispose calls see null and skip
                    // it.
                    _cancellationTokenSource = null;
                }
                catch (ObjectDisposedException)
                {

                }
            }
        }

        public virtual void CancelPendingOperations()
        {
            lock (Locker)
            {
                try  {

                    if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                    {
                        // throwOnFirstException: true stops at the first registered callback that
                        // throws and lets that exception propagate.
                        _cancellationTokenSource.Cancel(throwOnFirstException: true);
                    }
                }
                catch (ObjectDisposedException)
                {
                    // nécessaire car on peut passer apres CleanUp()
                }
            }
        }

        public override void CleanUp()
        {
            DisposePendingCancellationToken();
            base.CleanUp();
        }

        public override void Dispose()
        {
            base.Dispose();
            DisposePendingCancellationToken();
        }

        public override Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            // Returns an already completed task.
            return Task.FromResult(0);
        }

        protected override bool IsLoadingSuccess()
        {
            return !IsBusy;
        }
    }
}
