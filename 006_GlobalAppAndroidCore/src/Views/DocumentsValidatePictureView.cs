/*
 * Decodes the view model's Image bytes into a bitmap for the picture view when the view is
 * created, and again each time the view model raises a change for Image. The PropertyChanged
 * handler is attached in OnCreateView and detached in OnDestroyView, which ties these updates to
 * the view's life.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Shows the picture taken of a document (the side being validated) with the buttons to validate
    /// it or take it again.
    /// </summary>
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(DocumentsValidatePictureViewModel))]
    public class DocumentsValidatePictureView : BaseFragment<DocumentsValidatePictureViewModel>
    {
        private ImageView _image;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_documents_validate_picture_layout, null);
            _image = view.FindViewById<ImageView>(Resource.Id.global_documents_validate_picture_image);
            ShowImage();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            base.OnDestroyView();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored, and nameof keeps the match in step with the
            // property's name.
            if (e.PropertyName == nameof(DocumentsValidatePictureViewModel.Image))
                ShowImage();
        }

        private void ShowImage()
        {
            var image = ViewModel.Image;
            // Null bytes clear the picture; otherwise the whole array from offset 0 is decoded on
            // each call. The check on _image skips the update when the layout has no such image
            // view.
            if (_image != null)
                _image.SetImageBitmap(image == null ? null : BitmapFactory.DecodeByteArray(image, 0, image.Length));
        }
    }
}
