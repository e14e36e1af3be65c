using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.WebApi
{
    /// <summary>
    /// Wrapper to a System.Net.Http.HttpClient instance
    /// values that cannot be set at Client level must be set at Handler level.
    /// </summary>
    public interface IHttpClientWrapper
    {
        /// <summary>
        /// Single send entry point so HttpClient can be replaced, for testing.
        /// </summary>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken);
    }
}
