/*
 * Records the time of the last user interaction in the global settings and measures the idle time
 * against it in UTC. A check while signed out stops the periodic timer. A check inside the idle
 * limit creates a one-minute timer if none exists, and that timer's callback checks again. A check
 * past the limit stops the timer, logs out and then shows the translated auto-logout message. The
 * idle start only moves forward once ListenToUserInteractions has run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Settings;
using Global.Core.Translation;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains
{
    /// <summary>
    /// Logs out a user idle for 30 minutes. Each interaction restarts the idle time, kept in the
    /// settings so that it also counts while the app is closed; the check runs when a screen shows
    /// and then every minute until the screens are hidden.
    /// </summary>
    public class AutoLogoutService : IAutoLogoutService
    {
        public static readonly TimeSpan IdleLimit = TimeSpan.FromMinutes(30);
        private const int CheckPeriodInMilliSeconds = 60000;

        private readonly IMessenger _messenger;
        private readonly IGlobalSettings _globalSettings;
        private readonly IUserContext _userContext;
        private readonly IAuthService _authService;
        private readonly ITimerFactory _timerFactory;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ITranslationService _translationService;
        private readonly IErrorHandler _errorHandler;
        private MvxSubscriptionToken _userInteractedToken;
        private ITimer _checkTimer;

        public AutoLogoutService(IMessenger messenger, IGlobalSettings globalSettings, IUserContext userContext, IAuthService authService,
            ITimerFactory timerFactory, IMessageBoxService messageBoxService, ITranslationService translationService, IErrorHandler errorHandler)
        {
            _messenger = messenger;
            _globalSettings = globalSettings;
            _userContext = userContext;
            _authService = authService;
            _timerFactory = timerFactory;
            _messageBoxService = messageBoxService;
            _translationService = translationService;
            _errorHandler = errorHandler;
        }

        public void ListenToUserInteractions()
        {
            // The token field prevents a second subscription, and holding the token keeps the
            // subscription for as long as the service lives.
            if (_userInteractedToken == null)
                _userInteractedToken = _messenger.Subscribe<UserInteracted>(_ => _globalSettings.AutoLogoutIdleStartTime = DateTime.UtcNow);
        }

        public async Task CheckAsync()
        {
            if (!_userContext.Authenticated)
            {
                StopCheckTimer();
                return;
            }

            // For example, with an idle start of 10:00 UTC, a check at 10:29 gives 29 minutes,
            // below the 30-minute limit, so the user stays signed in. A check at 10:31 gives 31
            // minutes and logs the user out.
            if (DateTime.UtcNow - _globalSettings.AutoLogoutIdleStartTime < IdleLimit)
            {
                if (_checkTimer == null)
                {
                    _checkTimer = _timerFactory.CreateTimer(CheckPeriodInMilliSeconds, OnCheckTimer);
                    _checkTimer.Reset();
                }
                return;
            }

            // The timer is dropped before the awaits, so a later tick cannot start a second logout
            // while this one is still running.
            StopCheckTimer();
            await _authService.LogoutAsync(CancellationToken.None);
            await _messageBoxService.ShowAsync(
                _translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.AutoLogout.Title),
                _translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.AutoLogout.Message));
        }

        public void StopCheckTimer()
        {
            _checkTimer?.Stop();
            _checkTimer = null;
        }

        private async void OnCheckTimer()
        {
            // Exceptions from an async void method reach no caller, so they are passed to the
            // error handler here.
            try
            {
                await CheckAsync();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
