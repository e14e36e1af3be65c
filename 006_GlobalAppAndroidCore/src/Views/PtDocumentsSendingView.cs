namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// The sending dialog for PtDocumentsSendingViewModel (the request in the arguments names it).
    /// </summary>
    public class PtDocumentsSendingView : DocumentsSendingView
    {
    }
}
