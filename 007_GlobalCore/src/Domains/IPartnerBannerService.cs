using System.Threading;
using System.Threading.Tasks;
using Global.Core.WebApi;
using Phone.Core.Infrastructure.Cache.Infrastructure;

namespace Global.Core.Domains
{
    /// <summary>
    /// Three separate fetches with one signature; each returns a string.
    /// </summary>
    public interface IPartnerBannerService
    {
        Task<string> RegisterAsync(CancellationToken cancellationToken);
        Task<string> HomeAsync(CancellationToken cancellationToken);
        Task<string> RegisterHomeAsync(CancellationToken cancellationToken);
    }
}
