/*
 * Hooks the view lifecycle handler into an activity's create, resume and pause callbacks. On
 * resume it also prepares the header, publishes a page-displayed message and starts pending deep
 * linking on the UI thread.
 */
using Android.Content;
using Android.OS;
using Apps.Core;
using Apps.Core.Events;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure.Ui;
using AppAndroid.Core.Helpers;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Views;
using Sport.AppAndroid.Core.Fragments;
using System;

namespace Sport.AppAndroid.Core
{
	public abstract class LifecycleSportActivity : SportHeaderFooterActivity
	{
		#region attributes

		private IViewLifecycleHandler _lifecycleHandler;
		protected const string ViewsNamespace = "sport.appandroid.core.views.";

		#endregion

		#region properties

		private IViewLifecycleHandler LifecycleHandler
		{
			// Resolved on first use and then cached.
			get { return _lifecycleHandler ?? (_lifecycleHandler = Mvx.Resolve<IViewLifecycleHandler>()); }
		}

		#endregion

		#region activities overrides

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			LifecycleHandler.OnCreate();

			//handling deep linking
			if (DeepLinkingService != null && DeepLinkingService.NeedToDeepLink)
			{
				this.RunOnUiThreadFromActivity(() => DeepLinkingService.HandleDeepLinking());
			}
		}

		protected override void OnResume()
		{
			base.OnResume();

			// A failing OnShow is passed to the error handler, so the header and the
			// page-displayed message still run.
			try
			{
				LifecycleHandler.OnShow();
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}

			PrepareHeaderFor(this);
			Messenger.Publish(new UniversePageDisplayedMessage(this));

			//handling deep linking
			if (DeepLinkingService.NeedToDeepLink)
			{
				this.RunOnUiThreadFromActivity(() => DeepLinkingService.HandleDeepLinking());
			}
		}

		protected override void OnPause()
		{
			// OnHide runs before base.OnPause, while the activity is still in its resumed state.
			LifecycleHandler.OnHide();
			base.OnPause();
		}

		#endregion
	}
}
