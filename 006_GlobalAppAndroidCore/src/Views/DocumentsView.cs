/*
 * Documents screen mapped to IDocumentsViewModel, with no code beyond a constructor that passes
 * the documents layout and documents footer container id to GlobalNavigationFragment.
 */
using Android.Widget;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(IDocumentsViewModel))]
    public class DocumentsView : GlobalNavigationFragment<IDocumentsViewModel>
    {
        #region Constructors

        public DocumentsView(): base(Resource.Layout.global_documents_layout, Resource.Id.global_documents_container_footer)
        {
        }
        #endregion Constructors

    }
}
