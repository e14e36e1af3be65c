/*
 * Wires marketing services at startup. It registers the sport and global deep-link providers with
 * the deep-linking service. After a token handshake, it runs Google Tag Manager setup and the
 * push-notification locale attribute concurrently under the async helper's timeout. Each of those
 * two initializers catches its own exceptions, so one failing does not fault the other or the
 * combined wait. The outer method reports what remains through HandleSafely and never rethrows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Infrastructure;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using Apps.Core.WebApi;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public class MarketingBootstrapper : IMarketingBootstrapper
    {
        private readonly ITokenService _tokenService;
        private readonly IGoogleTagManagerService _googleTagManagerService;
        private readonly IUserContext _userContext;
        private readonly IPushNotificationService _pushNotificationService;
        private readonly IDeepLinkingService _deepLinkingService;
        private readonly ISportDeepLinkProvider _sportDeepLinkProvider;
        private readonly IGlobalDeepLinkProvider _globalDeepLinkProvider;
        private readonly IAsyncHelper _asyncHelper;
        private readonly IErrorHandler _errorHandler;

        public MarketingBootstrapper(
            ITokenService tokenService, 
            IGoogleTagManagerService googleTagManagerService,
            IUserContext userContext,
            IPushNotificationService pushNotificationService,
            IDeepLinkingService deepLinkingService,
            ISportDeepLinkProvider sportDeepLinkProvider,
            IGlobalDeepLinkProvider globalDeepLinkProvider,
            IAsyncHelper asyncHelper,
            IErrorHandler errorHandler)
        {
            _tokenService = tokenService;
            _googleTagManagerService = googleTagManagerService;
            _userContext = userContext;
            _pushNotificationService = pushNotificationService;
            _deepLinkingService = deepLinkingService;
            _sportDeepLinkProvider = sportDeepLinkProvider;
            _globalDeepLinkProvider = globalDeepLinkProvider;
            _asyncHelper = asyncHelper;
            _errorHandler = errorHandler;
        }

        public void RegisterToProviderForDeepLinking()
        {
            // Both providers go to the same deep-linking service, sport first and global second.
            _deepLinkingService.RegisterProvider(_sportDeepLinkProvider);
            _deepLinkingService.RegisterProvider(_globalDeepLinkProvider);
        }

        public async Task InitializePushAndGoogleTagManagerAsync()
        {
            try
            {
                // The handshake is awaited first, so both initializers run with a token in place;
                // if it throws, neither initializer is started.
                await _tokenService.HandshakeAsync();

                // Calling the two methods here starts both tasks at once; the helper only waits
                // for them, bounded by its timeout.
                var initializers = new List<Task>{InitializeGoogleTagManagerAsync(), InitializePushLocaleAsync() };
                await _asyncHelper.WhenAllWithTimeoutAsync(initializers);
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }
        }

        private async Task InitializePushLocaleAsync()
        {
            try
            {
                // Sends the user's country code under the attribute key "DL_Locale".
                await _pushNotificationService.AddAttributeOnFirstLoadAsync("DL_Locale", _userContext.CountryCode);
            }
            catch (Exception ex)
            {
                // Caught locally so a push failure is reported without failing the combined wait
                // or the tag manager setup.
                _errorHandler.Handle(ex);
            }
        }

        private async Task InitializeGoogleTagManagerAsync()
        {
            try
            {
                // Tag manager is initialized with the user's current language code.
                await _googleTagManagerService.InitializeAsync(_userContext.Language.LanguageCode);
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
