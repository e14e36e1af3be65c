using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.WebApi.BatchRequests
{
    /// <summary>
    /// A batch request api client.
    /// </summary>
    /// <remarks>
    /// An abstraction of an api client using the bacth request method to send requests concurently to the host.
    /// All the defined requests in the batchRequest param are send at once per batch.
    /// </remarks>
    public interface IBatchRequestApiClient
    {
        /// <summary>
        /// forceRefresh defaults to false, letting cached responses serve the batch.
        /// </summary>
        Task<BatchRequestResponse> SendAsync(IBatchRequest batchRequest, CancellationToken cancellationToken,
            bool forceRefresh = false);
    }
}
