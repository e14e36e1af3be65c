/*
 * Turns fatal and uncaught exceptions into a logged, displayed message and then ends the process.
 * ShowFatalMessageAsync logs, lets the base class show the message, and calls CrashApp whatever
 * happens. CrashApp tells the current application state that the app is crashing, raises the crash
 * flag through crash management when that service can be resolved, and always kills the process at
 * the end. ShowUncaughtExceptionHandlerMessage starts that fatal path for unhandled Android
 * exceptions.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.Runtime;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Apps.Core.Tasks;
using Cirrious.CrossCore;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure;
using Global.Core.Infrastructure.StateMachine;

namespace Global.AppAndroid.Core.Infrastructure
{
	public class DroidErrorHandler : ErrorHandlerWithTranslations
	{
		public DroidErrorHandler(ILogger logger,  IMessageBoxService messageBoxService, IDefaultTranslationProvider defaultTranslations,
			INetworkConnectionService networkConnectionService, IAsyncHelper asyncHelper, ITranslationService translationService) 
			: base(logger, defaultTranslations, networkConnectionService, messageBoxService, asyncHelper, translationService)
		{
		}

		public override async Task ShowFatalMessageAsync(Exception exception, string title = "", string message = "", string closeText = "", int delayInSeconds = 5)
		{
			try
			{
				Logger.LogError(exception, true);
				await base.ShowFatalMessageAsync(exception, title, message, closeText, delayInSeconds);
			}
			finally
			{
				CrashApp();
			}
		}

		public static void CrashApp()
		{
			try
			{
				try
				{
					var applicationStateMachineService = Mvx.Resolve<IApplicationStateMachineService>();
					// Resolve throws if the service is not registered; the finally below still
					// runs the crash-flag step, and the outer catch logs the exception.
					if (applicationStateMachineService != null && applicationStateMachineService.Current != null)
					{
						applicationStateMachineService.Current.CrashApp();
					}
				}
				finally
				{
					// TryResolve is used here so that a missing crash service only skips this
					// step.
					ICrashManagment crashManagment;
					if (Mvx.TryResolve(out crashManagment))
					{
						crashManagment.IncreaseCrashedFlag();
						crashManagment.CleanIfNeeded();
					}
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception);
			}
			finally
			{
				// Reached on every path, including after a logged failure, so the process always
				// ends.
				Process.GetCurrentProcess().Kill();
			}
		}

		public static void ShowUncaughtExceptionHandlerMessage(RaiseThrowableEventArgs e)
		{
			try
			{
				Logger.LogError(e.Exception, true);
				var handler = Mvx.Resolve<IErrorHandler>();
				// The task is not awaited; the exception is marked handled so the UI loop lives on to
				// show the message, and ShowFatalMessageAsync ends with CrashApp itself.
				handler.ShowFatalMessageAsync(e.Exception);
				e.Handled = true;
			}
			catch (Exception ex)
			{
				Logger.LogError(ex, true);
				Logger.LogError(e.Exception, true);
			}
			finally
			{
				// Handled is still false only if resolving or starting the handler threw, so the
				// app is crashed here at once.
				if (!e.Handled)
					CrashApp();
			}
		}
	}
}
