/*
 * Declares two ways to obtain a cachable proxy: per request descriptor, or volatile.
 */
namespace Sport.Apps.Core.WebApi.BatchRequests
{
	using global::Apps.Core.WebApi;
	public interface ICachableApiClientProxySwitcher
	{
		ICachableApiClientProxy GetCachableApiClientProxy( IHttpRequestDescriptor prd );
		ICachableApiClientProxy GetVolatileCachableApiClientProxy();
	}
}
