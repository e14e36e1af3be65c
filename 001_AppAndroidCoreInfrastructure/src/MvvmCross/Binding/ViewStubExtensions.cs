/*
 * A view stub inflates its layout through its own LayoutInflater. Swapping in an inflater that
 * hands inflation to the binding context makes the stub's layout come out bound, while the stub
 * still puts the result in its own place.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace AppAndroid.Core.MvvmCross.Binding
{
    public static class ViewStubExtensions
    {
        /// <summary>
        /// Inflates the stub's layout in its place, bound to the binding context's data context.
        /// The stub then passes its visibility on to the inflated view.
        /// </summary>
        public static View BindingInflateViewStub(this ViewStub viewStub, IMvxBindingContext bindingContext)
        {
            viewStub.LayoutInflater = new BindingLayoutInflater(viewStub.Context, (IMvxAndroidBindingContext)bindingContext);
            return viewStub.Inflate();
        }

        private class BindingLayoutInflater : LayoutInflater
        {
            private readonly IMvxAndroidBindingContext _bindingContext;

            public BindingLayoutInflater(Context context, IMvxAndroidBindingContext bindingContext) : base(context)
            {
                _bindingContext = bindingContext;
            }

            /// <summary>
            /// A clone for another context keeps the same binding context, so layouts inflated
            /// through the clone are bound too.
            /// </summary>
            public override LayoutInflater CloneInContext(Context newContext)
            {
                return new BindingLayoutInflater(newContext, _bindingContext);
            }

            /// <summary>
            /// Every inflation through this inflater, including the stub's, goes to the binding
            /// context, which binds the views to its data context. Root and attachToRoot pass
            /// through unchanged.
            /// </summary>
            public override View Inflate(int resource, ViewGroup root, bool attachToRoot)
            {
                return _bindingContext.BindingInflate(resource, root, attachToRoot);
            }
        }
    }
}
