/*
 * Holds app start until a network connection exists. A Polly retry-forever policy re-runs
 * EnsureNetworkIsAvailable after every exception it throws. Each failed check shows an error box
 * with a retry button and awaits it before throwing, so the next attempt starts only after the
 * user answers. The returned task completes once a check passes.
 */
namespace Global.Core.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Data;
    using Apps.Core.Infrastructure.Translations;
    using Apps.Core.Infrastructure.Ui;
    using Polly;

    public class PrerequisiteChecker : IPrerequisiteChecker
    {
        private readonly IDefaultTranslationProvider _defaultTranslationProvider;
        private readonly IErrorHandler _errorHandler;
        private readonly INetworkConnectionService _connectionService;
        private readonly IMessageBoxService _messageBoxService;

        public PrerequisiteChecker(IDefaultTranslationProvider defaultTranslationProvider, IErrorHandler errorHandler, INetworkConnectionService connectionService, IMessageBoxService messageBoxService)
        {
            _defaultTranslationProvider = defaultTranslationProvider;
            _errorHandler = errorHandler;
            _connectionService = connectionService;
            _messageBoxService = messageBoxService;
        }

        public async Task EnsureAppIsReadyAsync()
        {
            // No delay is set between attempts; the awaited message box is what paces the loop.
            var check = Policy
                .Handle<Exception>()
                .RetryForeverAsync();
            await check.ExecuteAsync(EnsureNetworkIsAvailable);
        }

        /// <summary>
        /// Only a missing connection is rethrown to Polly. Any other exception from IsConnected
        /// goes to HandleFatal and the method returns normally, which ends the retry loop.
        /// </summary>
        private async Task EnsureNetworkIsAvailable()
        {
            Exception exception = null;
            try
            {
                if (!_connectionService.IsConnected())
                {
                    throw new NoActiveConnectionException();
                }
            }
            catch (NoActiveConnectionException ex)
            {
                exception = ex;
            }
            catch (Exception ex)
            {
                _errorHandler.HandleFatal(ex);
            }

            if (exception != null)
            {
                await DisplayConnectivityErrorMessageAsync();
                throw exception;  // Throw to Polly
            }
        }

        private async Task DisplayConnectivityErrorMessageAsync()
        {
            // The message texts come from the default translation provider, not from a translation
            // service.
            IDefaultTranslations translations = _defaultTranslationProvider.Get();
            await _messageBoxService.ShowAsync(translations.Error, translations.NetworkIsMandatoryForFirstLaunch, translations.Retry);
        }
    }
}
