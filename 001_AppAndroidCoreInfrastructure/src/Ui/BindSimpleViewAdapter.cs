using System;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace AppAndroid.Core.Infrastructure.Ui
{
    /// <summary>
    /// An adapter whose rows are filled by code instead of bindings: each row is a TView (the root
    /// of the row's template, or a new TView without template) given to the bind action with its
    /// item.
    /// </summary>
    public class BindSimpleViewAdapter<TView, TItem> : MvxAdapter where TView : View
    {
        private readonly Action<TView, TItem> _bind;

        public BindSimpleViewAdapter(Action<TView, TItem> bind, Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
            _bind = bind;
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var view = templateId == 0
                ? (TView)Activator.CreateInstance(typeof(TView), Context)
                : (TView)LayoutInflater.From(Context).Inflate(templateId, null);
            _bind(view, (TItem)dataContext);
            return view;
        }
    }
}
