/*
 * Calls the web API for the user's documents: it fetches the document record, uploads raw document
 * bytes and posts an activation code. Each call asks the injected factory for a new client.
 * PtDocumentService derives from this class and shares the protected factory field and the nested
 * ActivationResponse.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;
using Sport.Common.Json;
using Global.Core.Domains.Account.Documents.Model;

namespace Global.Core.Domains.Account.Documents
{
    public class DocumentService : IDocumentService
    {
        protected readonly IGlobalClientFactory _globalClientFactory;

        public DocumentService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<UserDocument> GetDocumentsAsync(CancellationToken cancellationToken)
        {
            return _globalClientFactory
                .Create()
                .GetAsync<UserDocument>("documents", cancellationToken);
        }

        public async Task SendDocumentAsync(byte[] documentBytes, CancellationToken cancellationToken)
        {
            // The bytes become the only part of a multipart body, with no headers or file name
            // added.
            var multipartContent = new MultipartContent { new ByteArrayContent(documentBytes) };
            await _globalClientFactory
                .Create()
                .PostAsync("documents", multipartContent, cancellationToken);
        }

        public async Task<bool> SendActivationAsync(string code, CancellationToken cancellationToken)
        {
            var rep = await _globalClientFactory.Create().PostAsync<ActivationResponse>("documents/activate", code, cancellationToken);
            // A null response counts as failure, so the caller gets false instead of an exception
            // from reading Success.
            return (rep != null) && rep.Success;
        }

        public class ActivationResponse
        {
            public bool Success { get; set; }
        }
    }
}
