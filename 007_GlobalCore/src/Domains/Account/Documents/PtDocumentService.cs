/*
 * Uploads one document side to "pt/documents" and reads back an activation result, reusing the
 * inherited client factory and ActivationResponse; the other document calls come from
 * DocumentService.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Infrastructure.WebApi;
using Global.Core.Translation;

namespace Global.Core.Domains.Account.Documents
{
    public class PtDocumentService : DocumentService, IPtDocumentService
    {
        public PtDocumentService(IGlobalClientFactory globalClientFactory) : base(globalClientFactory)
        {
        }

        public async Task<bool> SendDocumentAndActivateAsync(byte[] documentBytes, int documentTypeId, string regulationToken, bool isLastItem, bool isBack, CancellationToken cancellationToken)
        {
            var multipartContent = new MultipartContent { new ByteArrayContent(documentBytes) };
            // Metadata travels as headers on the multipart body; for example, documentTypeId 4,
            // isLastItem true and isBack false become "4", "True" and "False".
            multipartContent.Headers.Add("regulationToken", regulationToken);
            multipartContent.Headers.Add("documentTypeId", documentTypeId.ToString());
            multipartContent.Headers.Add("isLastItem", isLastItem.ToString());
            multipartContent.Headers.Add("isBack", isBack.ToString());

            var response = await _globalClientFactory
                .Create()
                .PostAsync<ActivationResponse>("pt/documents", multipartContent, cancellationToken);
            // A null response maps to false, as in the base class.
            return (response != null) && response.Success;
        }
    }
}
