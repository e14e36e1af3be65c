/*
 * Supplies the fragment ids shown by the documents send help view.
 */
namespace Global.AppAndroid.Core.Views
{
    public interface IDocumentsSendHelpViewProvider
    {
        int[] GetFragmentIds();
    }
}
