/*
 * Keeps one ApiClient built from the constructor arguments and returns that same instance from
 * every Create call, so all callers share its facade and token header.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;

namespace Apps.Core.WebApi
{
	public class ApiClientFactory : IApiClientFactory
	{

	    private readonly IApiClient _apiClientSingleton;

	    public ApiClientFactory(Uri baseUri, ITokenService tokenService, INetworkConnectionService networkConnectionService, IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger)
	    {
	        BaseUri = baseUri;
            _apiClientSingleton = new ApiClient(baseUri, tokenService, networkConnectionService, errorHandler, httpHelper, logger);
        }

		public Uri BaseUri { get; private set; }

		public IApiClient Create()
		{
		    return _apiClientSingleton;
		}
	}
}
