/*
 * Calls the admin endpoints of the global web API and asks the factory for a client on each
 * request.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Admin
{
    public class AdminService : IAdminService
    {
        private readonly IGlobalClientFactory _globalClientFactory;

        public AdminService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<bool> ForceIpAsync(string ip, CancellationToken cancellationToken)
        {
            // Sends {"ip": value} and returns the server's boolean.
            return _globalClientFactory.Create().PostAsync<bool>("admin/forceip", new { ip }, cancellationToken);
        }

        /// <summary>
        /// Reads admin/context into an ApiContext with site, language, caller IP and base URLs.
        /// Cancellation is handed to the client.
        /// </summary>
        public Task<ApiContext> GetContext(CancellationToken cancellationToken)
        {
            return _globalClientFactory.Create().GetAsync<Admin.ApiContext>("admin/context", cancellationToken);

        }
    }
}
