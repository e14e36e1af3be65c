/*
 * Gets a session token from the server and sets a token as a request header. HandshakeAsync posts
 * the channel and universe ids from the application configuration and the phone culture to
 * 'pub/handshake' on the global Web API base URL, then deserializes the reply into a
 * TokenResponse. SetRequestHeader writes a Token into the X-Client header of the same facade.
 * Token wraps a string, and its HasValue is false when that string is null or empty.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;

namespace Apps.Core.WebApi
{
    public class TokenResponse
    {
        public string Token { get; set; }
        public string SiteCode { get; set; }
        public string LanguageCode { get; set; }
        public string Device { get; set; }
        public string CountryCode { get; set; }
        public string Currency { get; set; }
        public string CurrencySymbol { get; set; }
        public string Culture { get; set; }
    }

    public class Token
    {
        /// <summary>
        /// Set only by the constructor; the parameterless constructor leaves it null, so HasValue
        /// is false.
        /// </summary>
        public string Value { get; }
        public bool HasValue => !String.IsNullOrEmpty(Value);

        public Token() { }

        public Token(string value)
        {
            this.Value = value;
        }
    }

	public class ApiHandshakeService : IApiHandshakeService
	{
	    private readonly IConfigurationService _configurationService;
		private readonly HttpClientFacade _httpClient;
	    private readonly IAppSettings _appSettings;
	    private readonly IErrorHandler _errorHandler;
	    private readonly JsonHelper _jsonHelper;

	    public ApiHandshakeService(IConfigurationService configurationService, IAppSettings appSettings, INetworkConnectionService networkConnectionService, IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger )
	    {
	        _configurationService = configurationService;
	        _appSettings = appSettings;
	        _errorHandler = errorHandler;
	        _jsonHelper = new JsonHelper();
            
            _httpClient = new HttpClientFacade(configurationService.WebApiBaseUrlGlobal, networkConnectionService,
                errorHandler, httpHelper, logger);
	    }

        /// <summary>
        /// Sets only the HTTP facade; the configuration, settings, error handler and JSON helper
        /// fields stay null.
        /// </summary>
        public ApiHandshakeService(Uri baseUri, INetworkConnectionService networkConnectionService, IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger)
        {
            _httpClient = new HttpClientFacade(baseUri, networkConnectionService, errorHandler, httpHelper, logger);
        }

        public async Task<TokenResponse> HandshakeAsync()
		{
            try
            {
				
				var configuration = _configurationService.GetApplicationConfiguration();

                var parameters = new
				{
					channelId =  configuration.ChannelId,
					universeId = configuration.UniverseId,
                    culture = _appSettings.PhoneCultureName
                };

				
                var result = await _httpClient.PostAsync("pub/handshake", parameters, System.Threading.CancellationToken.None).ConfigureAwait(false);
                // A null reply skips deserialization and ends in the null return below.
                if (result != null)
                {
                    return await _jsonHelper.DeserializeResponseAsync<TokenResponse>(result).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

		    return null;
		}

		public void SetRequestHeader(Token token)
		{
			_httpClient.AddOrUpdateTokenToXClientHeader(token);
		}
	}
}
