using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Translation;

namespace Global.Core.Providers
{
    /// <summary>
    /// The documents a French account sends: an identity document (both sides), a proof of
    /// address and a bank account statement (RIB). A new provider is a new set of documents to
    /// fill.
    /// </summary>
    public class FrDocumentsProvider : IDocumentsProvider
    {
        public DocumentsSendModel[] RelativeViews
        {
            get
            {
                return new[]
                {
                    new DocumentsSendModel(1, new TranslationTuple(TranslationValues.TranslationUniverseKey, TranslationValues.Documents.IdHelp.Title), "res:global_documents_com_id", true, true),
                    new DocumentsSendModel(2, new TranslationTuple(TranslationValues.TranslationUniverseKey, TranslationValues.Documents.BillingHelp.Title), "res:global_documents_com_bill", false, false),
                    new DocumentsSendModel(3, new TranslationTuple(TranslationValues.TranslationUniverseKey, TranslationValues.Documents.PtBankHelp.Title), "res:global_documents_fr_rib", false, false)
                };
            }
        }
    }
}
