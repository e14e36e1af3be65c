/*
 * Activity extension methods that place a FooterView fragment into a container view. The fragment
 * gets a serialized IFooterViewModel request in its arguments bundle. Both methods build the same
 * request and fragment and differ only in the fragment tag. One tag joins the TViewModel name with
 * the footer tag name; the other inserts a unique id between them, so several footers for the same
 * view model type get distinct tags.
 */
using System;
using Android.App;
using Android.OS;
using Apps.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Views;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
	public static class FooterExtension
	{
		public static void IncludeFooter<TViewModel>(this Activity activity, int footerContainerId)
		{
			var request = new MvxViewModelRequest<IFooterViewModel>(null, null, MvxRequestedBy.UserAction);
			var serializer = Mvx.Resolve<IMvxNavigationSerializer>().Serializer;
			var requestBundle = new Bundle();
			// Fragment.Instantiate passes this bundle to FooterView as its arguments, and the
			// request is read back from it under this key.
			requestBundle.PutString("__mvxViewModelRequest", serializer.SerializeObject(request));

			var fragment = Fragment.Instantiate(activity, Java.Lang.Class.FromType(typeof(FooterView)).Name, requestBundle);
			var transaction = activity.FragmentManager.BeginTransaction();
			transaction.Replace(footerContainerId, fragment, typeof(TViewModel).Name + typeof(IFooterViewModel).GetTagName());
			// CommitAllowingStateLoss lets the replace go through even after the activity has
			// saved its state, at the cost that the change may be lost if that state is restored.
			transaction.CommitAllowingStateLoss();
		}

		public static void IncludeFooterWithId<TViewModel>(this Activity activity, int footerContainerId, int uniqueId)
		{
			var request = new MvxViewModelRequest<IFooterViewModel>(null, null, MvxRequestedBy.UserAction);
			var serializer = Mvx.Resolve<IMvxNavigationSerializer>().Serializer;
			var requestBundle = new Bundle();
			requestBundle.PutString("__mvxViewModelRequest", serializer.SerializeObject(request));

			var fragment = Fragment.Instantiate(activity, Java.Lang.Class.FromType(typeof(FooterView)).Name, requestBundle);
			var transaction = activity.FragmentManager.BeginTransaction();
			// With TViewModel named Home and uniqueId 3, the tag is Home3 followed by the footer
			// tag name.
			transaction.Replace(footerContainerId, fragment, typeof(TViewModel).Name + uniqueId + typeof(IFooterViewModel).GetTagName());
			transaction.CommitAllowingStateLoss();
		}

	}
}
