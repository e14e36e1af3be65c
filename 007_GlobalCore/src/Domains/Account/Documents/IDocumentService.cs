/*
 * Contract for document calls: fetch the user's document record, post an activation code that
 * yields a success flag, and upload raw document bytes.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Account.Documents.Model;

namespace Global.Core.Domains.Account.Documents
{
    public interface IDocumentService
    {
        Task<UserDocument> GetDocumentsAsync(CancellationToken cancellationToken);
        Task<bool> SendActivationAsync(string code, CancellationToken cancellationToken);
        Task SendDocumentAsync(byte[] documentBytes, CancellationToken cancellationToken);
    }
}
