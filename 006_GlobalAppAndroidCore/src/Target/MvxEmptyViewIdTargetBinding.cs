/*
 * Binds an id name to a ListView's EmptyView. The name is looked up as an "id" resource, and the
 * UI thread then polls for that view until it is found or two seconds pass.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;
using Apps.Core.Infrastructure;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Global.AppAndroid.Core.Target
{
	public class MvxEmptyViewIdTargetBinding : MvxAndroidTargetBinding
	{
		public MvxEmptyViewIdTargetBinding(object target) : base(target)
		{}

		public override Type TargetType
		{
			get { return typeof (string); }
		}

		protected override void SetValueImpl(object target, object value)
		{
			var listView = (ListView) target;

			try
			{
				var viewName = (string) value;
				var context = listView.Context.ApplicationContext;
				var id = context.Resources.GetIdentifier(viewName, "id", context.PackageName);
				// Throws if the list's context is not an Activity; the catch below logs it.
				var globalActivity = (Activity)listView.Context;

				globalActivity.RunOnUiThread(async () =>
				{
					var step = 100;
					// i takes the values 2000, 1900 … 100, so there are 20 lookups 100 ms apart;
					// if none succeeds, EmptyView is left unchanged.
					for(var i = 2000; i > 0; i = i - step)
				    {
				        var view = globalActivity.FindViewById(id);
				        if (view != null)
				        {
				            listView.EmptyView = view;
				            break;
				        }

				        await Task.Delay(step);
				    }
				});
			}
			catch (Exception exception)
			{
				Logger.LogError(exception);
			}
		}
	}
}
