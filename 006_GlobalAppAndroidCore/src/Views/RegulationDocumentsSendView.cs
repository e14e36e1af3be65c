using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// The documents screen of the regulation steps, on the documents sending layout.
    /// </summary>
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(IRegulationDocumentsSendViewModel))]
    public class RegulationDocumentsSendView : GlobalNavigationFragment<IRegulationDocumentsSendViewModel>
    {
        public RegulationDocumentsSendView() : base(Resource.Layout.global_documents_send_layout, Resource.Id.global_documents_send_container_footer)
        {
        }
    }
}
