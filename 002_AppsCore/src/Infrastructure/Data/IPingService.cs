using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Data
{
    /// <summary>
    /// Deprecated: use IApiHandshakeService instead.
    /// </summary>
    public interface IPingService
    {
        /// <summary>
        /// Kept for existing callers; new code goes through IApiHandshakeService.
        /// </summary>
        Task<bool> IsApiPingResponding();
    }
}
