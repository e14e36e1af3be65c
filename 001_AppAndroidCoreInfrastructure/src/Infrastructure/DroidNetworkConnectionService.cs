using System;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Translations;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// The device's connection (the connectivity plugin), the API's answer to a ping, and the
    /// network snackbars.
    /// </summary>
    public class DroidNetworkConnectionService : INetworkConnectionService
    {
        private readonly IConnectivityWrapper _connectivity;
        private readonly IPingService _pingService;
        private readonly ISnackbarService _snackbarService;
        private readonly IDefaultTranslationProvider _defaultTranslationProvider;

        public DroidNetworkConnectionService(IConnectivityWrapper connectivity, IPingService pingService, ISnackbarService snackbarService,
            IDefaultTranslationProvider defaultTranslationProvider)
        {
            _connectivity = connectivity;
            _pingService = pingService;
            _snackbarService = snackbarService;
            _defaultTranslationProvider = defaultTranslationProvider;
        }

        public bool IsConnected()
        {
            return _connectivity.CurrentConnectivity.IsConnected;
        }

        public async Task<bool> IsWebApiAvailable()
        {
            return IsConnected() && await _pingService.IsApiPingResponding().ConfigureAwait(false);
        }

        public bool IsNetworkConnectedIfNotThenDisplay()
        {
            var isConnected = IsConnected();
            if (!isConnected)
                DisplayNetworkErrorInSnackBar();
            return isConnected;
        }

        /// <summary>
        /// The connection gives no measure of its quality here, so the delay is kept.
        /// </summary>
        public int ApplyQualityOfServiceOnAutoRefreshes(int refreshDelay)
        {
            return refreshDelay;
        }

        public void DisplayNetworkErrorInSnackBar()
        {
            var texts = _defaultTranslationProvider.Get();
            _snackbarService.AddNotification(texts.Error, SnackbarMessageType.Error, texts.Close);
        }

        /// <summary>
        /// The timeout is in seconds (the error handler's delay); the snackbar counts milliseconds.
        /// </summary>
        public void DisplayErrorInSnackBar(string message, SnackbarMessageType type = SnackbarMessageType.Info, string buttonLabel = "",
            Action callback = null, int? popupTimeout = null)
        {
            _snackbarService.AddNotification(message, type, buttonLabel, callback, popupTimeout * 1000);
        }
    }
}
