using System.Collections;
using Android.Content;
using Android.Util;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using FortySevenDeg.SwipeListView;

namespace AppAndroid.Core.MvvmCross.Binding.Views
{
    /// <summary>
    /// A swipe list whose rows are its ItemsSource, each shown with local:MvxItemTemplate and bound to
    /// its item; an adapter set later (one choosing its own templates) takes the items the list had.
    /// </summary>
    public class BindableSwipeListView : SwipeListView
    {
        public BindableSwipeListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Adapter = new MvxAdapter(context) { ItemTemplateId = attrs.GetAttributeResourceValue(null, "MvxItemTemplate", 0) };
        }

        public override IListAdapter Adapter
        {
            get { return base.Adapter; }
            set
            {
                var adapter = value as IMvxAdapter;
                if (adapter != null && adapter.ItemsSource == null)
                    adapter.ItemsSource = ItemsSource;
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return (Adapter as IMvxAdapter)?.ItemsSource; }
            set { ((IMvxAdapter)Adapter).ItemsSource = value; }
        }
    }
}
