/*
 * Schedules one reality-check popup on a single-thread Java scheduled executor and shows it when
 * that delay ends. InitTimer returns false when the feature is disabled or scheduling throws.
 * StopTimer shuts the executor down, records the user's log-out and clears the pending flag.
 * ShowPopupAsync only shows the popup while the top activity is a foreground
 * BaseCachingFragmentActivity; if the app is in the background it sets PendingRealityCheck
 * instead.
 */
using System;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Views;
using global::AppAndroid.Core.Infrastructure.Navigation;
using Global.Core.Domains.Account;
using Global.Core.Infrastructure;
using Global.Core.ViewModels;
using Java.Lang;
using Java.Util.Concurrent;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure
{
	public class DroidTimerRealityCheckService : TimerRealityCheckService
	{
		private  IScheduledExecutorService _timer;

		public DroidTimerRealityCheckService(IRealityCheckService realityCheckService, IMessenger messenger, IErrorHandler errorHandler) :
			base(messenger, realityCheckService, errorHandler)
		{
		}

		protected override bool InitTimer()
		{
			try
			{
				if (!RealityCheckService.IsRealityCheckEnable())
				{
					return false;
				}
				// The executor is reused across calls until StopTimer disposes it and sets the
				// field back to null.
				_timer = _timer ?? Executors.NewSingleThreadScheduledExecutor();
			    // The value from GetEndDate is passed to Schedule as a delay in milliseconds.
			    var msec = RealityCheckService.GetEndDate();

				_timer.Schedule(new Runnable(async () =>
				{
					await ShowPopupAsync();
				}), msec, TimeUnit.Milliseconds);

				return true;
			}
			catch (System.Exception ex)
			{
				ErrorHandler.Handle(ex);
			}

			return false;
		}

		protected override bool StopTimer()
		{
			if (_timer == null)
				return false;

            _timer.ShutdownNow();
            _timer.Dispose();
			_timer = null;
            RealityCheckService.UpdateRealityCheckUserLogOut();
            PendingRealityCheck = false;

		    // Returns false even after a successful stop.
		    return false;
		}

		public override async Task ShowPopupAsync()
		{
			try
			{
				var viewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();
				var topActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

				// If there is no top activity, or it is not a BaseCachingFragmentActivity, nothing
				// is shown and PendingRealityCheck keeps its value.
				if (topActivity != null && topActivity.Activity != null)
				{
					var activity = topActivity.Activity as BaseCachingFragmentActivity;

					if (activity != null)
					{
						//check if app is not in background
						if (!activity.AppInBackground)
						{
							await LoadTransactionsAsync();

							// A GlobalActivity requests RealityCheckViewModel directly; any other
							// activity resolves IRealityCheckViewModel and requests that
							// instance's runtime type.
							if (topActivity.Activity is GlobalActivity)
							{
								viewDispatcher.ShowViewModel(new MvxViewModelRequest<RealityCheckViewModel>(null, null, null));
							}
							else
							{
								var vm = Mvx.Resolve<IRealityCheckViewModel>();
								viewDispatcher.ShowViewModel(new MvxViewModelRequest(vm.GetType(), null, null, null));
							}
							PendingRealityCheck = false;
						}
						else
						{
							PendingRealityCheck = true;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				ErrorHandler.Handle(ex);
			}
		}
	}

}
