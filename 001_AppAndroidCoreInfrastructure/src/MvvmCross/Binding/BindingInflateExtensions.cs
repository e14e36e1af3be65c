using Android.App;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace AppAndroid.Core.MvvmCross.Binding
{
    public static class BindingInflateExtensions
    {
        /// <summary>
        /// Inflates a layout bound to the given data context instead of the owner's view model, with
        /// the owner's inflater. The view is not attached to a parent.
        /// </summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, object dataContext)
        {
            var ownerContext = (IMvxAndroidBindingContext)owner.BindingContext;
            var bindingContext = new MvxAndroidBindingContext(owner as Context ?? Application.Context, ownerContext.LayoutInflaterHolder, dataContext);
            return bindingContext.BindingInflate(resourceId, null);
        }
    }
}
