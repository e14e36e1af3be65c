/*
 * HttpClient subclass whose SendAsync returns a null response without sending when cancellation is
 * already requested or ApplicationStatus says the app is not in the foreground, so callers must
 * expect null.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.WebApi
{
    public class HttpClientWrapper : HttpClient, IHttpClientWrapper
    {
        public HttpClientWrapper(HttpMessageHandler handler) : base(handler)
        {
        }

        public override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {

            if (cancellationToken.IsCancellationRequested) return null;
            if (!ApplicationStatus.IsAppForeGround) return null;
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

        }
    }
}
