
/*
 * Supplies four help layouts for document sending, in the order ID/passport, bank, invoice and
 * credit card, as a new array on each call.
 */
namespace Global.AppAndroid.Core.Views
{
    public class PtDocumentsSendHelpViewProvider : IDocumentsSendHelpViewProvider
    {
        public int[] GetFragmentIds()
        {
            return new[] { Resource.Layout.global_documents_send_help_id_passport_layout
                , Resource.Layout.global_documents_send_help_bank_layout
                , Resource.Layout.global_documents_send_help_invoice_layout
                , Resource.Layout.global_documents_send_help_credit_card_layout};
        }
    }
}
