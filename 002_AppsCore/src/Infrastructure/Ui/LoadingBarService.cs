/*
 * Counts running loading work with tokens. Each Start returns a disposable token, and the bar is
 * shown while any token is registered. Disposing a token unregisters it, and the bar hides once
 * none remain. StartSync and EndSync drive the adapter directly and bypass the token set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Apps.Core.Infrastructure.Ui
{
    public class LoadingBarService : ILoadingBarService
    {
        public bool IsRunning
        {
            get
            {
                // True while at least one token is still registered.
                return _processes.Any();
            }
        }

        /// <summary>
        /// Used as a concurrent set: each token maps to itself.
        /// </summary>
        private readonly ConcurrentDictionary<ILoadingBarProcess, ILoadingBarProcess> _processes = new ConcurrentDictionary<ILoadingBarProcess, ILoadingBarProcess>();
        private readonly IErrorHandler _errorHandler;
        private readonly ILoadingBarAdapter _loadingBarAdapter;

        private DateTime ShownAt { get; set; }

        /// <summary>
        /// Lets Hide skip the adapter call when the bar was never shown.
        /// </summary>
        private bool IsShown { get; set; }

        public LoadingBarService(IErrorHandler errorHandler, ILoadingBarAdapter loadingBarAdapter)
        {
            _errorHandler = errorHandler;
            _loadingBarAdapter = loadingBarAdapter;
        }

        public IDisposable Start()
        {
            LoadingBarProcess process = null;
            try
            {
                process = new LoadingBarProcess();
                if (!_processes.ContainsKey(process))
                {
                    _processes.TryAdd(process, process);
                }

                // Subscribed after registration, so disposing the returned token removes it from
                // the set.
                process.Ended += process_Ended;

                CheckIsRunning();
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }

            // If registration throws, the error is handled and the process is still returned; it
            // may be null if creation itself failed.
            return process;
        }

        public void StartSync()
        {
            _loadingBarAdapter.Show();
        }

        public void EndSync()
        {
            _loadingBarAdapter.Hide();
        }

        private void CheckIsRunning()
        {
            if (IsRunning)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        private void Hide()
        {
            // The bar stays up while other processes remain; only the last one to end hides it.
            if (!IsShown || IsRunning)
                return;

            _loadingBarAdapter.Hide();
            IsShown = false;
        }

        private void Show()
        {
            // Every Start while work is running calls the adapter's Show again, even when the bar
            // is already visible.
            if (!IsRunning)
                return;

            ShownAt = DateTime.Now;
            _loadingBarAdapter.Show();
            IsShown = true;
        }

        private void process_Ended(object sender, EventArgs e)
        {
            try
            {
                var process = (ILoadingBarProcess)sender;
                // Detached first, so a second Dispose of the same token does nothing here.
                process.Ended -= process_Ended;
                Stop(process);
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }
        }

        private void Stop(ILoadingBarProcess process)
        {
            try
            {
                // Removing a token that is already gone just makes TryRemove return false.
                _processes.TryRemove(process, out process);

                Hide();
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }
        }

        private class LoadingBarProcess : ILoadingBarProcess
        {
            public event EventHandler Ended;

            /// <summary>
            /// Disposing only raises Ended; the service does the bookkeeping.
            /// </summary>
            public void Dispose()
            {
                OnEnded();
            }

            private void OnEnded()
            {
                var handler = Ended;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private interface ILoadingBarProcess : IDisposable
        {
            event EventHandler Ended;
        }
    }
}
