using Android.OS;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Dialog with no title about the documents, with the way to the deposit page.
    /// </summary>
    public class DocumentInformationView : MvxBaseDialogFragment<DocumentInformationViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_document_information, null);
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            return view;
        }
    }
}
