/*
 * Contract with three asynchronous calls, for the register, home and register-home contexts, each
 * returning a string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains
{
    public interface IPartnerBannerService
    {
        Task<string> RegisterAsync(CancellationToken cancellationToken);
        Task<string> HomeAsync(CancellationToken cancellationToken);
        Task<string> RegisterHomeAsync(CancellationToken cancellationToken);
    }
}
