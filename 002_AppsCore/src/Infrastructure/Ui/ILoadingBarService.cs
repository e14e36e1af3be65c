using System;

namespace Apps.Core.Infrastructure.Ui
{
    public interface ILoadingBarService
    {
        bool IsRunning { get; }

        /// <summary>
        /// Displays a loading indicator for the duration of usage of the returned IDisposable.
        /// </summary>
        IDisposable Start();

        /// <summary>
        /// Sync variants control the indicator without a disposable scope; each StartSync needs an
        /// EndSync.
        /// </summary>
        void EndSync();

        void StartSync();
    }
}
