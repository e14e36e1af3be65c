/*
 * Supplies an array of DocumentsSendModel items through a property named RelativeViews.
 */
using Global.Core.Domains.Account.Documents.Model;

namespace Global.Core.Domains.Account.Documents
{
    public interface IDocumentsProvider
    {
        DocumentsSendModel[] RelativeViews { get; }
    }
}
