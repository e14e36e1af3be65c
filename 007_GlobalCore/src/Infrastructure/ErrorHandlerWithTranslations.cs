/*
 * Extends the base error handler by intercepting two kinds of exception before the base logic sees
 * them. An HTTP error response with a status below 500 gets a translated generic message and, when
 * a retry delegate is given, a Retry choice. NoActiveConnectionException is passed straight to
 * base.Handle. Anything else falls back to the base behavior unchanged. A retry is wrapped so that
 * its own failure goes back through the same interception, which lets the user retry as often as
 * the error repeats.
 */
namespace Global.Core.Infrastructure
{
	using System;
	using System.Threading.Tasks;
	using Apps.Core.Infrastructure;
	using Apps.Core.Infrastructure.Data;
	using Apps.Core.Infrastructure.Translations;
	using Apps.Core.Infrastructure.Ui;
	using Apps.Core.Log;
	using Apps.Core.Tasks;
	using Apps.Core.WebApi;
	using Global.Core.Domains.Translations;

	public class ErrorHandlerWithTranslations : ErrorHandler
	{
		private readonly ErrorHandlingsManager _errorHandlingsManager;
		private readonly ITranslationService _translationService;

		public ErrorHandlerWithTranslations(
			ILogger logger,
			IDefaultTranslationProvider defaultTranslations,
			INetworkConnectionService networkConnectionService,
			IMessageBoxService messageBoxService,
			IAsyncHelper asyncHelper,
			ITranslationService translationService)
			: base(logger, defaultTranslations, networkConnectionService, messageBoxService, asyncHelper)
		{
			_translationService = translationService;
			_errorHandlingsManager = new ErrorHandlingsManager(asyncHelper);
		}

		/// <summary>
		/// Because this is async void, nothing can propagate to the caller, so any failure during
		/// handling is routed to HandleSafely.
		/// </summary>
		public override async void Handle(Exception exception)
		{
			try
			{
				bool hasBeenHandled = await TryToHandle(exception);
				if (!hasBeenHandled)
				{
					base.Handle(exception);
				}
			}
			catch (Exception newException)
			{
				HandleSafely(newException);
			}
		}

		public override async Task HandleAndAllowRetry(Exception exception, Func<Task> retryAsyncFunc)
		{
			bool hasBeenHandled = await TryToHandle(exception, retryAsyncFunc);
			if (!hasBeenHandled)
			{
				await base.HandleAndAllowRetry(exception, retryAsyncFunc);
			}
		}

		private async Task<bool> TryToHandle(Exception exception, Func<Task> retryAsyncFunc = null)
		{
			bool hasRetry = retryAsyncFunc != null;

			// For example, 404 shows the generic translated message, while 503 is not handled here
			// and falls through to the base handler.
			if (exception is HttpUnsuccessResponseException httpUnsuccessResponseException 
				&& (int)httpUnsuccessResponseException.HttpStatusCode < 500)
			{
				string title = _translationService.Get("global", "GenericServiceErrorMessageTitle");
				string message = _translationService.Get("global", "GenericServiceErrorMessage");
				await HandleGeneric(retryAsyncFunc, hasRetry, title, message);
				return true;
			}

			if (exception is NoActiveConnectionException noActiveConnectionException)
			{
				// Returns true so that Handle does not pass the same exception to the base a
				// second time.
				base.Handle(noActiveConnectionException);
				return true;
			}

			return false;
		}

		private async Task HandleGeneric(Func<Task> retryAsyncFunc, bool hasRetry, string getTitle, string getMessage)
		{
			Func<Task> wrappedRetryFunc = null;
			if (hasRetry)
			{
				wrappedRetryFunc = CreateRetryForeverFunc(retryAsyncFunc);
			}

			// The display delegate returns true only when the user picks Retry. It is handed to
			// the manager together with the wrapped retry, which is null when no retry was
			// supplied.
			var handlingEntry = new ErrorHandlingsManagerEntry(
				"HttpUnsuccessResponseException", 
				async () => await DisplayMessageAndAskForRetryIfRelevant(getTitle, getMessage, hasRetry),
				wrappedRetryFunc);

			await _errorHandlingsManager.HandleAsync(handlingEntry);
		}

		private async Task<bool> DisplayMessageAndAskForRetryIfRelevant(string messageTitle, string messageContent, bool hasRetry)
		{
			try
			{
				if (hasRetry)
				{
					return await _messageBoxService.AskAsync(
						messageTitle, messageContent, DefaultTranslations.Retry, DefaultTranslations.Close);
				}

				await _messageBoxService.ShowAsync(messageTitle, messageContent, "OK");
			}
			catch (Exception exception)
			{
				// A failure to show the dialog is only logged and yields false, the same as
				// choosing Close.
				Logger.LogError(exception);
			}

			return false;
		}

		private Func<Task> CreateRetryForeverFunc(Func<Task> retryAsyncFunc)
		{
			Func<Task> retryForeverFunc = async () =>
			{
				Exception retryException = null;

				try
				{
					await retryAsyncFunc.Invoke();
				}
				catch (Exception exception)
				{
					retryException = exception;
				}

				// On success, retryException is null, both type tests fail, and nothing more
				// happens. A new 4xx failure shows the message again with the same retry delegate.
				bool hasBeenHandled = await TryToHandle(retryException, retryAsyncFunc);
				if (!hasBeenHandled && retryException != null)
				{
					base.Handle(retryException);
				}
			};
			return retryForeverFunc;
		}
	}
}
