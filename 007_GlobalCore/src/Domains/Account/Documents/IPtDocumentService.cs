/*
 * Adds to the document contract one call that uploads a document side together with its type,
 * token and position flags, and reports success.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Account.Documents.Model;

namespace Global.Core.Domains.Account.Documents
{
    public interface IPtDocumentService : IDocumentService
    {
        Task<bool> SendDocumentAndActivateAsync(byte[] documentBytes, int documentTypeId, string regulationToken, bool isLastItem, bool isBack, CancellationToken cancellationToken);
    }
}
