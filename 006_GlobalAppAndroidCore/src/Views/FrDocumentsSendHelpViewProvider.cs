
/*
 * Supplies two help layouts for document sending, the ID/passport layout and then the bill layout,
 * as a new array on each call.
 */
namespace Global.AppAndroid.Core.Views
{
    public class FrDocumentsSendHelpViewProvider : IDocumentsSendHelpViewProvider
    {
        public int[] GetFragmentIds()
        {
            return new[] { Resource.Layout.global_documents_send_help_id_passport_layout, Resource.Layout.global_documents_send_help_bill_layout };
        }
    }
}
