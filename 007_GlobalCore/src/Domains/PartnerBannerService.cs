/*
 * Fetches the address of the partner's banner image for one of three places through a caching web
 * client. Each public method picks one of three request descriptors, which are built once when the
 * type loads. GetAsync hands that descriptor to a cache client taken from the factory. Each
 * descriptor asks for the path "partnerbanner/" plus the place, with a one-hour duration and a
 * string result.
 */
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains
{
    /// <summary>
    /// The address of the partner's banner image for each place it shows (register page, home,
    /// both); empty when the partner has none. Kept one hour.
    /// </summary>
    public class PartnerBannerService : IPartnerBannerService
    {
        private static readonly HttpRequestDescriptor RegisterDescriptor = CreateDescriptor("register");
        private static readonly HttpRequestDescriptor HomeDescriptor = CreateDescriptor("home");
        private static readonly HttpRequestDescriptor RegisterHomeDescriptor = CreateDescriptor("registerhome");

        private readonly IGlobalClientFactory _globalClientFactory;

        public PartnerBannerService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<string> RegisterAsync(CancellationToken cancellationToken)
        {
            return GetAsync(RegisterDescriptor, cancellationToken);
        }

        public Task<string> HomeAsync(CancellationToken cancellationToken)
        {
            return GetAsync(HomeDescriptor, cancellationToken);
        }

        public Task<string> RegisterHomeAsync(CancellationToken cancellationToken)
        {
            return GetAsync(RegisterHomeDescriptor, cancellationToken);
        }

        private Task<string> GetAsync(HttpRequestDescriptor descriptor, CancellationToken cancellationToken)
        {
            // A client is taken from the factory on every call instead of being kept in a field.
            return _globalClientFactory.CreateCacheClient().GetAsync<string>(descriptor, cancellationToken);
        }

        private static HttpRequestDescriptor CreateDescriptor(string place)
        {
            // For example, "home" gives the path "partnerbanner/home" with one hour passed through
            // HoursToMilliSeconds.
            return new HttpRequestDescriptor("partnerbanner/" + place, ExtensionTimeConverter.HoursToMilliSeconds(1), typeof(string));
        }
    }
}
