using System.Collections;
using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using FortySevenDeg.SwipeListView;

namespace AppAndroid.Core.MvvmCross.Binding.Views
{
    /// <summary>
    /// A swipe list whose rows are its ItemsSource, each shown with local:MvxItemTemplate and bound to
    /// its item.
    /// </summary>
    public class BindableSwipeListView : SwipeListView
    {
        private readonly MvxAdapter _adapter;

        public BindableSwipeListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _adapter = new MvxAdapter(context) { ItemTemplateId = attrs.GetAttributeResourceValue(null, "MvxItemTemplate", 0) };
            Adapter = _adapter;
        }

        public IEnumerable ItemsSource
        {
            get { return _adapter.ItemsSource; }
            set { _adapter.ItemsSource = value; }
        }
    }
}
