using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.Documents;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Screen to choose, photograph and send the identity documents, with its footer placed in the
    /// container passed to the base.
    /// </summary>
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(IDocumentsSendViewModel))]
    public class DocumentsSendView : GlobalNavigationFragment<IDocumentsSendViewModel>
    {
        public DocumentsSendView() : base(Resource.Layout.global_documents_send_layout, Resource.Id.global_documents_send_container_footer)
        {
        }
    }
}
