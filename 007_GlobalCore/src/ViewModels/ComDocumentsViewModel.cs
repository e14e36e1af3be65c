/*
 * Documents view model that adds nothing to BaseDocumentsViewModel; it only forwards the document
 * service and error handler.
 */
using Apps.Core.Infrastructure;
using Global.Core.Domains.Account.Documents;

namespace Global.Core.ViewModels
{
    public class ComDocumentsViewModel : BaseDocumentsViewModel
    {
        public ComDocumentsViewModel(
            IDocumentService documentService,
            IErrorHandler errorHandler)
            : base(documentService, errorHandler)
        {
        }
    }
}
