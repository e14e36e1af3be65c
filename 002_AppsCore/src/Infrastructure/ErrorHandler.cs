/*
 * Central exception handling: each public Handle variant calls HandleInternal with different
 * fatal, display and second-chance flags. HandleInternal logs the exception unless LoggerHelper
 * filters it out, then picks one reaction. That is a network snackbar when offline or on a connect
 * or send failure, an error snackbar for unsuccessful HTTP responses, or a timed message box for
 * fatal errors; any other exception is only logged. A failure during handling is logged and
 * handled once more. Run and Wrap give actions a catch that only logs.
 */
namespace Apps.Core.Infrastructure
{
    using Apps.Core.Infrastructure.Data;
    using Apps.Core.Infrastructure.Translations;
    using Apps.Core.Infrastructure.Ui;
    using Apps.Core.Log;
    using Apps.Core.Tasks;
    using Apps.Core.WebApi;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading.Tasks;

    public abstract class ErrorHandler : IErrorHandler
    {
        protected readonly ILogger _logger;
        protected readonly IMessageBoxService _messageBoxService;
        private readonly INetworkConnectionService _networkConnectionService;
        private readonly IAsyncHelper _asyncHelper;
        private readonly IDefaultTranslationProvider _defaultTranslationProvider;
        private IDefaultTranslations _defaultTranslations;
        /// <summary>
        /// Translations are fetched from the provider on first use and cached for the handler's
        /// lifetime.
        /// </summary>
        protected IDefaultTranslations DefaultTranslations => _defaultTranslations ?? (_defaultTranslations = _defaultTranslationProvider.Get());

        protected ErrorHandler
            (
                ILogger logger,
                IDefaultTranslationProvider defaultTranslationProvider,
                INetworkConnectionService networkConnectionService,
                IMessageBoxService messageBoxService,
                IAsyncHelper asyncHelper
            )
        {
            _logger = logger;
            _networkConnectionService = networkConnectionService;
            _messageBoxService = messageBoxService;
            _asyncHelper = asyncHelper;
            _defaultTranslationProvider = defaultTranslationProvider;
        }

        /// <summary>
        /// HandleAndAllowRetry
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="retryAsyncFunc"></param>
        /// <returns></returns>
        public virtual async Task HandleAndAllowRetry(Exception exception, Func<Task> retryAsyncFunc)
        {
            Handle(exception);

            // Await to avoid the Task not awaited
            await Task.FromResult(true);
        }

        /// <summary>
        /// Handles exception.
        /// </summary>
        /// <param name="exception"></param>
        public virtual void Handle(Exception exception)
        {
            HandleInternal(exception);
        }

        /// <summary>
        /// Handles FatalExceptions.
        /// </summary>
        /// <param name="exception"></param>
        public virtual void HandleFatal(Exception exception)
        {
            HandleInternal(exception, true);
        }

        /// <summary>
        /// Handles exception quietly.
        /// </summary>
        /// <param name="exception"></param>
        public void HandleQuietly(Exception exception)
        {
            // isdisplayed false only suppresses the HTTP-error snackbar; the network snackbar and,
            // for a FatalException, the fatal box can still appear.
            HandleInternal(exception, false, false, false);
        }

        /// <summary>
        /// HandleSafely.
        /// </summary>
        /// <param name="exception"></param>
        public void HandleSafely(Exception exception)
        {
            // Only exceptions thrown before HandleInternal's first await can reach this catch,
            // because HandleInternal is async void.
            try
            {
                HandleInternal(exception, false, true, false);
            }
            catch (Exception e)
            {
                _logger.LogError(e);
            }
        }

        /// <summary>
        /// HandleFatalSafely
        /// </summary>
        /// <param name="exception"></param>
        public void HandleFatalSafely(Exception exception)
        {
            try
            {
                HandleInternal(exception, true);
            }
            catch (Exception e)
            {
                _logger.LogError(e);
            }
        }

        /// <summary>
        /// Displays exception to the user and logs.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="isFatal"></param>
        /// <param name="isdisplayed"></param>
        /// <param name="isSecondChance"></param>
        protected async void HandleInternal(Exception exception, bool isFatal = false, bool isdisplayed = true, bool isSecondChance = false)
        {
            // Being async void, this returns to its caller at the first await, so Handle does not
            // wait for the fatal box to close.
            try
            {
                // A FatalException is always treated as fatal, whatever the caller passed.
                if (exception is FatalException)
                {
                    isFatal = true;
                }

                LogIfNeeded(exception, isFatal);

                // The offline state wins: when disconnected, even an HTTP error shows only the
                // generic network snackbar.
                if (IsDisplayNeeded(exception))
                {
                    DisplayNetworkErrorInSnackBar();
                }
                else if (!IsExceptionIgnored(exception))
                {
                    var responseException = exception as HttpUnsuccessResponseException;
                    if (responseException != null)
                    {
                        string message;

                        // A 5xx status shows the API-down text, so a 503 gives ApiError while a
                        // 404 gives Retry.
                        if (IsApiDown(responseException))
                        {
                            message = DefaultTranslations.ApiError;
                        }
                        else
                        {
                            message = DefaultTranslations.Retry;
                        }

                        // The snackbar shows for 5 seconds with no close text; isdisplayed false
                        // skips it.
                        ShowMessage(responseException, message, string.Empty, 5, isdisplayed);

                    }
                    else if (isFatal)
                    {
                        await ShowFatalMessageAsync(exception);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and then handled once more with isSecondChance set, so
                // a failure in that second pass is only logged and the recursion stops.
                Logger.LogError(ex);

                if (!isSecondChance)
                {
                    HandleInternal(ex, isFatal = false, isdisplayed = true, isSecondChance = true);
                }
            }
        }

        /// <summary>
        /// The exception is ignored when its exact type is registered in LoggerHelper, or when it
        /// is a WebException whose status is neither ConnectFailure nor SendFailure.
        /// </summary>
        private static bool IsExceptionIgnored(Exception exception)
        {
            if (LoggerHelper.IsTypeExceptionIgnored(exception))
            {
                return true;
            }
            var networkException = exception as WebException;

            if (networkException != null && LoggerHelper.IsNetworkExceptionIsIgnored(networkException))
            {
                return true;
            }

            return false;
        }

        private void LogIfNeeded(Exception exception, bool isFatal)
        {
            if (LoggerHelper.IsTypeExceptionIgnored(exception))
            {
                return;
            }

            var networkException = exception as WebException;

            // A WebException is logged only when its exact type is WebException and its status
            // passes ShouldNetworkExceptionMustBeLogged, for example SendFailure but not
            // ConnectFailure.
            if (networkException != null && !LoggerHelper.ShouldNetworkExceptionMustBeLogged(exception))
            {
                return;
            }
            Log(exception, isFatal);
        }

        private void Log(Exception exception, bool isFatal)
        {
            // An AggregateException is unwrapped one level, so each inner exception is logged
            // separately with the same fatal flag.
            var ae = exception as AggregateException;
            if (ae == null)
            {
                _logger.LogError(exception, isFatal);
            }
            else
            {
                foreach (var inner in ae.InnerExceptions)
                {
                    _logger.LogError(inner, isFatal);
                }
            }
        }

        /// <summary>
        /// Returns true when offline, or for a WebException with ConnectFailure or SendFailure
        /// status, the only statuses LoggerHelper does not ignore.
        /// </summary>
        private bool IsDisplayNeeded(Exception exception)
        {
            if (!_networkConnectionService.IsConnected())
                return true;

            var networkException = exception as WebException;

            // check if we are facing a network error
            if (networkException != null && !LoggerHelper.IsNetworkExceptionIsIgnored(networkException))
                return true;

            return false;
        }

        private static bool IsApiDown(HttpUnsuccessResponseException exception)
        {
            if (exception == null)
            {
                return false;
            }
            return (int)exception.HttpStatusCode >= 500;
        }

        public void ShowMessage
            (
                Exception exception,
                string message = "",
                string closeText = "",
                int? delayInSeconds = 5,
                bool isdisplayed = true)
        {
            try
            {
                // An empty message falls back to the exception's own message. A null exception
                // would throw here, and the catch below would log that error.
                if (string.IsNullOrEmpty(message))
                {
                    message = exception.Message;
                }

                if (isdisplayed)
                {
                    _networkConnectionService.DisplayErrorInSnackBar(message, SnackbarMessageType.Error, closeText, null,
                        delayInSeconds);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Shows a message box, using translated defaults for any empty title, message or close
        /// text. It then waits for whichever finishes first, the box or a delayInSeconds timer.
        /// With the default of 5, the call returns after about five seconds even if the box stays
        /// open.
        /// </summary>
        public virtual async Task ShowFatalMessageAsync
            (
                Exception exception,
                string title = "",
                string message = "",
                string closeText = "",
                int delayInSeconds = 5)
        {
            try
            {
                // With no message box service, nothing is shown and the call completes at once.
                if (_messageBoxService != null)
                {
                    string boxTitle = string.IsNullOrEmpty(title) ? DefaultTranslations.FatalErrorTitle : title;
                    string boxMessage = string.IsNullOrEmpty(message) ? DefaultTranslations.FatalError : message;
                    string boxClose = string.IsNullOrEmpty(closeText) ? DefaultTranslations.Close : closeText;

                    var popup = _messageBoxService.ShowAsync(boxTitle, CreateErrorMessage(exception, boxMessage), boxClose);
                    var timer = Task.Run(async () => await Task.Delay(TimeSpan.FromSeconds(delayInSeconds)));

                    var tasks = new List<Task> { popup, timer };

                    try
                    {
                        await Task.WhenAny(tasks);
                    }
                    catch (Exception ae)
                    {
                        // The async helper combines the error here with the task list and the
                        // result is rethrown, then the outer catch logs it as fatal.
                        throw _asyncHelper.AggregateExceptions(ae, tasks);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, true);
            }
        }

        /// <summary>
        /// The result is just the given message; the exception's details are not appended.
        /// </summary>
        protected string CreateErrorMessage(Exception exception, string message)
        {
            string result = string.Empty;

            result += message;

            return result;
        }

        public void DisplayNetworkErrorInSnackBar()
        {
            _networkConnectionService.DisplayNetworkErrorInSnackBar();
        }

        /// <summary>
        /// The interface members forward to the static Run and Wrap, so both forms behave the same
        /// way.
        /// </summary>
        void IErrorHandler.Run(Action action)
        {
            Run(action);
        }

        /// <summary>
        /// Runs the action and logs any exception through the static Logger without showing
        /// anything, so the exception never reaches the caller.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Execution is deferred: the returned delegate calls Run only when it is invoked.
        /// </summary>
        public static Action Wrap(Action execute)
        {
            return () => Run(execute);
        }

        Action IErrorHandler.Wrap(Action action)
        {
            return Wrap(action);
        }
    }
}
