/*
 * Builds request messages against a fixed base URI, including a batch POST that packs several
 * requests into one multipart body.
 */
using System;
using System.Net.Http;
using Apps.Core.WebApi.SystemNetHttp;
using System.Collections.Generic;

namespace Apps.Core.WebApi
{
    public class HttpRequestMessageFactory
    {
        protected Uri BaseUri { get; }

        public HttpRequestMessageFactory(Uri baseUri)
        {
            BaseUri = baseUri;
        }

        public HttpRequestMessage Create(HttpMethod httpMethod, string relativeUri)
        {
            Uri uri;
            // Text that already begins with the base URI string is taken as absolute; anything
            // else is resolved against the base, so a base ending in /v1/ plus items/5 gives
            // /v1/items/5, while a base without that trailing slash drops v1.
            if (!relativeUri.StartsWith(BaseUri.ToString()))
            {
                uri = new Uri(BaseUri, relativeUri);
            }
            else
            {
                uri = new Uri(relativeUri);    //Full Lambda request URI from JsonGET cmd service
            }

            return new HttpRequestMessage(httpMethod, uri);
        }

        public HttpRequestMessage CreateBatchRequestMessage(IEnumerable<HttpRequestMessage> requestMessages)
        {
            // Each part is an HttpMessageContent serialising one request, inside a multipart/mixed
            // body whose boundary is batch- plus a new Guid so it does not clash with part
            // contents.
            var multipartContent = new MultipartContent("mixed", "batch-" + Guid.NewGuid());
            foreach (var request in requestMessages)
            {
                var httpMessageContent = new HttpMessageContent(request);
                multipartContent.Add(httpMessageContent);
            }

            // The batch goes out as a POST to batch resolved against the base URI.
            var batchRequestMessage = Create(HttpMethod.Post, "batch");
            batchRequestMessage.Content = multipartContent;
            return batchRequestMessage;
        }
    }
}
