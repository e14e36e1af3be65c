namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Every help page for sending documents: identity or passport, bank proof, bill, invoice and
    /// credit card. A market's provider registered later keeps only its own pages.
    /// </summary>
    public class DocumentsSendHelpViewProvider : IDocumentsSendHelpViewProvider
    {
        public int[] GetFragmentIds()
        {
            return new[] { Resource.Layout.global_documents_send_help_id_passport_layout
                , Resource.Layout.global_documents_send_help_bank_layout
                , Resource.Layout.global_documents_send_help_bill_layout
                , Resource.Layout.global_documents_send_help_invoice_layout
                , Resource.Layout.global_documents_send_help_credit_card_layout};
        }
    }
}
