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

        /// <summary>
        /// Replaces the stub by its layout, bound to the given binding context, at the stub's place in
        /// its parent (with the stub's layout parameters and inflated id).
        /// </summary>
        public static View BindingInflateViewStub(this ViewStub stub, IMvxBindingContext bindingContext)
        {
            var parent = (ViewGroup)stub.Parent;
            var index = parent.IndexOfChild(stub);
            parent.RemoveView(stub);
            var view = ((IMvxAndroidBindingContext)bindingContext).BindingInflate(stub.LayoutResource, parent, false);
            if (stub.InflatedId != 0)
                view.Id = stub.InflatedId;
            parent.AddView(view, index, stub.LayoutParameters);
            return view;
        }
    }
}
