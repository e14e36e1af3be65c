using System;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IErrorHandler
    {
        /// <summary>
        /// Full handling; the other members each skip a part of it, as their summaries state.
        /// </summary>
        void Handle(Exception exception);

        /// <summary>
        /// Assume dependencies are not available to handle the exception properly.
        /// </summary>
        void HandleFatal(Exception exception);

        /// <summary>
        /// No error message displayed.
        /// </summary>
        void HandleSafely(Exception exception);

        /// <summary>
        /// No logging is performed,
        /// no error message is displayed, no report is sent.
        /// Prefer HandleSafely which log the error anyway.
        /// </summary>
        void HandleQuietly(Exception exception);

        /// <summary>
        /// No error message displayed.
        /// </summary>
        void HandleFatalSafely(Exception exception);

        /// <summary>
        /// Execute the passed funcition after an error message
        /// has been displayed, allowing error recovery.
        /// </summary>
        Task HandleAndAllowRetry(Exception exception, Func<Task> retryAsyncFunc);

        /// <summary>
        /// All text parameters default to empty strings; delayInSeconds defaults to 5.
        /// </summary>
        Task ShowFatalMessageAsync(Exception exception, string title = "", string message = "", string closeText = "",
            int delayInSeconds = 5);

        /// <summary>
        /// Runs the specified action and handles any exception using the error handler.
        /// </summary>
        /// <param name="action">The action to execute. Cannot be null.</param>
        /// <exception cref="ArgumentNullException"><paramref name="action"/> is null.</exception>
		void Run(Action action);

        /// <summary>
        /// Return a wrapped action that can be passed as is to MVVMCross Command or EventHandler as a parameter.
        /// </summary>
        Action Wrap(Action action);
    }
}
