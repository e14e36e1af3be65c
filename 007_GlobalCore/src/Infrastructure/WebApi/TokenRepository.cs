/*
 * Keeps the current token in memory and writes it to settings at most once per 15 seconds unless
 * the save is forced. Reads prefer the in-memory copy.
 */
namespace Global.Core.Infrastructure.WebApi
{
	using System;
	using Apps.Core.Infrastructure;
	using Apps.Core.WebApi;
	using Plugin.Settings.Abstractions;

	public class TokenRepository : ITokenRepository
	{
		private readonly ISettings _settings;
		private readonly IErrorHandler _errorHandler;
		private const string TokenKey = "Token";
		private static readonly TimeSpan DelayBetweenSaves = TimeSpan.FromSeconds(15);

		private Token _cache;
		private DateTime _savedAt;

		public TokenRepository(ISettings settings, IErrorHandler errorHandler)
		{
			_settings = settings;
			_errorHandler = errorHandler;
		}

		public void Save(Token token, bool force = false)
		{
			_cache = token;
			// _savedAt starts at DateTime.MinValue, so the first save writes. With saves at 0s,
			// 10s and 20s, the one at 10s only updates the cache.
			if (force
				|| DateTime.UtcNow - _savedAt > DelayBetweenSaves)
			{
				_savedAt = DateTime.UtcNow;
				_settings.AddOrUpdateValue(TokenKey, token.Value);
			}
		}

		public Token Retrieve()
		{
			try
			{
				// With no cached token, wraps whatever is stored, which may be null. If this
				// throws, the error is reported and an empty Token is returned.
				return _cache
					?? new Token(_settings.GetValueOrDefault(TokenKey, (string)null));
			}
			catch (Exception ex)
			{
				_errorHandler.Handle(ex);
				return new Token();
			}
		}

		public void Remove()
		{
			_settings.Remove(TokenKey);
			_cache = null;
			// Resetting the timestamp makes the next Save write to settings immediately.
			_savedAt = DateTime.MinValue;
		}
	}
}
