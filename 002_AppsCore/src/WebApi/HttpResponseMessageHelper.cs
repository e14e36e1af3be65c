/*
 * Decides whether an HTTP response counts as success and throws HttpUnsuccessResponseException
 * otherwise. Besides any 2xx status, a 304 is accepted for smart cache calls, and a 400 from a
 * pub/update URI is always accepted.
 */
using System.Net;
using System.Net.Http;

namespace Apps.Core.WebApi
{
    public class HttpResponseMessageHelper
    {
        public void EnsureResponseSuccessStatusCode(HttpResponseMessage response, HttpRequestMessage request, bool? smartCacheUsage = null)
        {

            // A missing response is not treated as an error here. A response without content,
            // though, fails the check below and throws whatever its status.
            if (response == null) return;
            if (EnsureResponseSuccessStatusCodeWithoutException(response, request, smartCacheUsage)) return;

            // The message is the reason phrase, followed by " uri : " and the URI when one is
            // known.
            string message = response.ReasonPhrase;

            if (request?.RequestUri != null)
            {
                message = message + " uri : " + request.RequestUri;
            }

            throw new HttpUnsuccessResponseException(response.StatusCode, message);

        }

        public bool EnsureResponseSuccessStatusCodeWithoutException(HttpResponseMessage response, HttpRequestMessage request, bool? smartCacheUsage = null)
        {

            if (response?.Content == null) return false;
            if (IsSuccessfullRequest(response, smartCacheUsage)) return true;
            // The URI is lowercased, so the pub/update match ignores case.
            if (response.StatusCode == HttpStatusCode.BadRequest && request != null
                                                                 && request.RequestUri.AbsoluteUri.ToLower().Contains("pub/update"))
            {
                // Nothing to do for update if they are not modified.
                // do not raise an exception for this particular case.
                return true;
            }

            return false;
        }

        private static bool IsSuccessfullRequest(HttpResponseMessage response, bool? smartCacheUsage = null)
        {
            if (response == null) return false;
            if (response.IsSuccessStatusCode) return true;

            // Only an explicit true counts here; null behaves like false, so a 304 fails for
            // ordinary calls.
            if (smartCacheUsage == true && response.StatusCode == HttpStatusCode.NotModified)
            {
                // nothing to do for this case.
                // consider it like a valid case
                return true;
            }

            return false;
        }
    }
}
