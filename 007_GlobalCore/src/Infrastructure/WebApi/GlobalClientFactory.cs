/*
 * Builds one ApiClientFactory for the global web API base URL, and one caching proxy around it, at
 * construction. Create delegates to that factory on each call, while CreateCacheClient returns the
 * same proxy every time.
 */
namespace Global.Core.Infrastructure.WebApi
{
	using System;
	using Apps.Core.Infrastructure;
	using Apps.Core.Infrastructure.Configuration;
	using Apps.Core.Infrastructure.Data;
	using Apps.Core.Log;
	using Apps.Core.WebApi;
	using Global.Core.Infrastructure.Data;

	public class GlobalClientFactory : IGlobalClientFactory
	{
		private readonly IConfigurationService _config;
		private readonly ApiClientFactory _client;
		private readonly CachableApiClientProxy _cacheClient;

		public GlobalClientFactory(
			ITokenService tokenService,
			IConfigurationService config,
			IGlobalTimestampedDataStorage timestampedData,
			INetworkConnectionService networkConnectionService,
			IErrorHandler errorHandler,
			IHttpHelper httpHelper,
			ILogger logger)
		{
			_config = config;
			// BaseUri reads _config, so the assignment above must come first; with the order
			// swapped this line would dereference null.
			_client = new ApiClientFactory(BaseUri, tokenService, networkConnectionService, errorHandler, httpHelper, logger);
			_cacheClient = new CachableApiClientProxy(_client, timestampedData, logger);
		}

		public Uri BaseUri => _config.WebApiBaseUrlGlobal;

		public IApiClient Create()
		{
			return _client.Create();
		}

		public ICachableApiClientProxy CreateCacheClient()
		{
			return _cacheClient;
		}
	}
}
