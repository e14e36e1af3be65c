/*
 * Decides at startup how to resume the session. It starts the application state machine and checks
 * whether the app restarted after a crash. In that case it restores the user context and then does
 * one of two things: it re-logs an authenticated user, or it discards the stored token, performs a
 * fresh handshake and restarts the state machine. On a normal start it only discards the stored
 * token and handshakes. Any exception is passed to the error handler and not rethrown, so awaiting
 * Initialize always completes normally.
 */
using System;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Infrastructure.StateMachine;
using Global.Core.Infrastructure.WebApi;
using Apps.Core.Infrastructure;
using Apps.Core.WebApi;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public class CrashRecoveryBootstrapper : ICrashRecoveryBootstrapper
    {
        private readonly IUserContext _userContext;
        private readonly IApplicationStateMachineService _applicationStateMachineService;
        private readonly ITokenService _tokenService;
        private readonly ITokenRepository _tokenRepository;
        private readonly IErrorHandler _errorHandler;

        public CrashRecoveryBootstrapper(
            IUserContext userContext,
            IApplicationStateMachineService applicationStateMachineService,
            ITokenService tokenService,
            ITokenRepository tokenRepository,
            IErrorHandler errorHandler)
        {
            _tokenRepository = tokenRepository;
            _errorHandler = errorHandler;
            _tokenService = tokenService;
            _userContext = userContext;
            _applicationStateMachineService = applicationStateMachineService;
        }

        /// <summary>
        /// Starts the state machine first, since its current state tells whether the app is
        /// resuming from a crash (AppRestartedAfterCrash) or starting fresh.
        /// </summary>
        public async Task Initialize()
        {
            try
            {
                _applicationStateMachineService.Start();

                if (_applicationStateMachineService.Current.CurrentState == State.AppRestartedAfterCrash)
                {
                    // The restore must finish before Authenticated is read, because that flag is
                    // only meaningful once the saved state is back.
                    await _userContext.RestoreStateAfterCrashAsync();
                    
                    if (_userContext.Authenticated)
                    {
                        // The authenticated path keeps the existing token: no removal or handshake
                        // happens here.
                        _applicationStateMachineService.Current.AutomaticallyRelogUser();
                    }
                    else
                    {
                        //remove old token and request new token
                        _tokenRepository.Remove();
                        // The handshake runs after the old token is removed, so the token it
                        // obtains is not deleted by that removal.
                        await _tokenService.HandshakeAsync();

                        // Restart comes last, so the state machine starts over only once a new
                        // token has been requested.
                        _applicationStateMachineService.Current.Restart();
                    }
                }
                else
                {
                    //remove old token and request new token
                    _tokenRepository.Remove();
                    await _tokenService.HandshakeAsync();
                }
            }
            catch (Exception ex)
            {
                // Failures from any step, including the handshake, end here; later steps in the
                // same branch are skipped.
                _errorHandler.Handle(ex);
            }
        }
    }
}
