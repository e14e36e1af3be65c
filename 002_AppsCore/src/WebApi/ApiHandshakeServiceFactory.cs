/*
 * Keeps the dependencies for handshake services and builds a new ApiHandshakeService from them on
 * each Create call. It uses the constructor that reads the global Web API base URL from the
 * configuration service.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;

namespace Apps.Core.WebApi
{
	public class ApiHandshakeServiceFactory : IApiHandshakeServiceFactory
	{
	    private readonly IConfigurationService _configurationService;
	    private readonly IAppSettings _appSettings;
	    private readonly INetworkConnectionService _networkConnectionService;
	    private readonly IErrorHandler _errorHandler;
	    private readonly IHttpHelper _httpHelper;
	    private readonly ILogger _logger;

	    public ApiHandshakeServiceFactory(IConfigurationService configurationService, IAppSettings appSettings, INetworkConnectionService networkConnectionService, IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger)
	    {
	        _configurationService = configurationService;
	        _appSettings = appSettings;
	        _networkConnectionService = networkConnectionService;
	        _errorHandler = errorHandler;
	        _httpHelper = httpHelper;
	        _logger = logger;
	    }

	    /// <summary>
	    /// Each call returns a separate instance with its own HttpClientFacade.
	    /// </summary>
	    public IApiHandshakeService Create()
		{
	        return new ApiHandshakeService(_configurationService, _appSettings, _networkConnectionService, _errorHandler, _httpHelper, _logger);
		}
	}
}
