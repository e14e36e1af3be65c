/*
 * Contract to force an IP address, which reports success, and to fetch the current ApiContext.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Admin
{
    public interface IAdminService
    {
        Task<bool> ForceIpAsync(string ip, CancellationToken cancellationToken);
        Task<ApiContext> GetContext(CancellationToken cancellationToken);
    }
}
