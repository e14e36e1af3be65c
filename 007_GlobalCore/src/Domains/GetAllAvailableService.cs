/*
 * Fetches the cross-links list through a cache client created on each call, passing forceRefresh
 * on to that client.
 */
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;
using Global.Core.WebApi;

namespace Global.Core.Domains
{
    /// <summary>
    /// The apps of the other universes (side menu "more products"), kept one day.
    /// </summary>
    public class GetAllAvailableService : IGetAllAvailableService
    {
        /// <summary>
        /// This descriptor is shared by every call and holds the request path, a cache lifetime of
        /// one day converted to milliseconds, and CrossLinks as the result type.
        /// </summary>
        private static readonly HttpRequestDescriptor CrossLinksDescriptor =
            new HttpRequestDescriptor("crosslinks/getallavailable", ExtensionTimeConverter.DaysToMilliSeconds(1), typeof(CrossLinks));

        private readonly IGlobalClientFactory _globalClientFactory;

        public GetAllAvailableService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<CrossLinks> GetAllAvailableAsync(CancellationToken cancellationToken, bool forceRefresh = false)
        {
            return _globalClientFactory.CreateCacheClient().GetAsync<CrossLinks>(CrossLinksDescriptor, cancellationToken, forceRefresh);
        }
    }
}
