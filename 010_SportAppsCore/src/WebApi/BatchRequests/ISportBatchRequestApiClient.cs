/*
 * Extends the batch client to create a SimpleBatchRequest from SportRequestIds values.
 */
namespace Sport.Apps.Core.WebApi.BatchRequests
{
	using global::Apps.Core.WebApi.BatchRequests;
	public interface ISportBatchRequestApiClient : IBatchRequestApiClient
	{
		SimpleBatchRequest CreateSimpleBatchRequest( params SportRequestIds[] httpGetRequestIds );
	}
}
