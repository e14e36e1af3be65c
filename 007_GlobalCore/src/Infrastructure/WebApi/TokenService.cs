/*
 * Obtains and refreshes the API token. HandshakeAsync runs one caller at a time and calls the
 * handshake service only when the repository holds no token. It then saves the token and applies
 * language, currency and token state to the user context. UpdateToken accepts a replacement token,
 * either read from the X-CLIENT response header or given directly, and saves it through the
 * repository's write throttle.
 */
namespace Global.Core.Infrastructure.WebApi
{
	using System;
	using System.Linq;
	using System.Net.Http;
	using System.Threading;
	using System.Threading.Tasks;
	using Apps.Core.Infrastructure;
	using Apps.Core.WebApi;
	using Domains.Auth;
	using Domains.Language;
	using Events;

	public class TokenService : ITokenService
	{
		private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

		private readonly IApiHandshakeServiceFactory _apiHandshakeServiceFactory;
		private readonly IUserContext _userContext;
		private readonly ITokenRepository _tokenRepository;
		private readonly IErrorHandler _errorHandler;
		private readonly IMessenger _messenger;

		public TokenService(
			IApiHandshakeServiceFactory apiHandshakeServiceFactory,
			IUserContext userContext,
			ITokenRepository tokenRepository,
			IErrorHandler errorHandler,
			IMessenger messenger)
		{
			_tokenRepository = tokenRepository;
			_errorHandler = errorHandler;
			_apiHandshakeServiceFactory = apiHandshakeServiceFactory;
			_userContext = userContext;
			_messenger = messenger;
		}

		public async Task HandshakeAsync()
		{
			try
			{
				// With a single slot, a concurrent caller waits here, then finds the token saved
				// by the first caller and returns without a second service call.
				await _semaphoreSlim.WaitAsync();

				if (_tokenRepository.Retrieve().HasValue)
				{
					// token exists, no need to call the service.
					return;
				}

				// call service
				TokenResponse tokenResponse = await _apiHandshakeServiceFactory.Create().HandshakeAsync();

				// A null response or empty token leaves the repository and user context untouched.
				if (string.IsNullOrEmpty(tokenResponse?.Token))
				{
					return;
				}

				// apply data
				_tokenRepository.Save(new Token(tokenResponse.Token));
				await ApplyTokenToUserContextAsync(tokenResponse);
			}
			catch (Exception ex)
			{
				// Errors go to the handler and are not rethrown, so callers cannot tell a failed
				// handshake from a skipped one.
				_errorHandler.Handle(ex);
			}
			finally
			{
				_semaphoreSlim.Release();
			}
		}

		private async Task ApplyTokenToUserContextAsync(TokenResponse tokenResponse)
		{
			var language = new LanguageModel(tokenResponse);
			// Currency state is applied only when the language differs, but token state is always
			// applied.
			if (!_userContext.Language.Equals(language))
			{
				FireChangeLanguageAsync(language);
				await _userContext.ApplyCurrencyStateAsync(tokenResponse);
			}

			await _userContext.ApplyTokenStateAsync(tokenResponse);
		}

		private void FireChangeLanguageAsync(LanguageModel languageModel)
		{
			_messenger.Publish(new LanguageMustBeChanged(this, languageModel));
		}

		public void UpdateToken(HttpResponseMessage response, bool force = false)
		{
			if (response?.Headers == null)
			{
				return;
			}

			if (!response.Headers.Contains("X-CLIENT"))
			{
				return;
			}

			// When the header holds several values, only the first one is used.
			if (!response.Headers.TryGetValues("X-CLIENT", out var xClients))
			{
				return;
			}

			var xClient = xClients.FirstOrDefault();
			if (string.IsNullOrEmpty(xClient))
			{
				return;
			}

			var token = new Token(xClient);
			UpdateToken(token, force);
		}

		public void UpdateToken(Token token, bool force = false)
		{
			// A token without a value never overwrites the stored one.
			if (token.HasValue)
			{
				_tokenRepository.Save(token, force);
			}
		}

		public Token Token => _tokenRepository.Retrieve();
	}
}
