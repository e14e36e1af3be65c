/*
 * Returns CrossLinks for everything available; forceRefresh is optional and defaults to false.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.WebApi;

namespace Global.Core.Domains
{
    public interface IGetAllAvailableService
    {
        Task<CrossLinks> GetAllAvailableAsync(CancellationToken cancellationToken, bool forceRefresh = false);
    }
}
