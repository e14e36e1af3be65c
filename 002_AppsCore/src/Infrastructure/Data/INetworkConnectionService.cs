/*
 * Groups network checks, a synchronous connectivity test and an asynchronous Web API availability
 * test, with snackbar error display.
 */
using System;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Data
{
    public interface INetworkConnectionService
    {
        bool IsConnected();

        Task<bool> IsWebApiAvailable();

        bool IsNetworkConnectedIfNotThenDisplay();

        int ApplyQualityOfServiceOnAutoRefreshes(int refreshDelay);

        void DisplayNetworkErrorInSnackBar();

        /// <summary>
        /// Defaults give an Info message with an empty button label, no callback and no timeout,
        /// matching ISnackbarService.AddNotification.
        /// </summary>
        void DisplayErrorInSnackBar(string message,
            SnackbarMessageType type = SnackbarMessageType.Info,
            string buttonLabel = "",
            Action callback = null,
            int? popupTimeout = null);
    }
}
