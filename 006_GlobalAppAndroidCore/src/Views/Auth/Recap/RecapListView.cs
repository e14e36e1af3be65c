/*
 * A linear layout that shows its items through RecapListAdapter, with a fixed item template id.
 */
using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Global.AppAndroid.Core.Views.Auth.Recap
{
	public class RecapListView : MvxLinearLayout
	{
		public RecapListView(Context context, IAttributeSet attrs) : base(context, attrs, new RecapListAdapter(context))
		{
			ItemTemplateId = 666;
		}
	}
}
