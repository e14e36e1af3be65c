/*
 * Async commands that run at most once until they are reset. After a run starts, _wasStarted stays
 * true even once the task completes, so CanExecute is false until ResetExecutionState is called or
 * the run throws. Any exception, including a cancellation, clears the flag so the user can retry,
 * and it is passed to the IErrorHandler resolved from Mvx. CurrentExecute holds the latest run's
 * task for ExecuteAsync.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure.Commands
{
    /// <summary>
    /// Command that ensures that the execution only happens once.
    /// This is useful for button that could be triggered multiple times on MvvmCrossView.
    /// </summary>
    public class SingleExecutionCommand : AsyncCommandBase
    {
        #region Constructors

        public SingleExecutionCommand(Func<Task> execute, Func<bool> canExecute = null) :
            base(execute, canExecute)
        {
            CurrentExecute = Task.FromResult(0);
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Re-enables the command without raising CanExecuteChanged; bound views update only when
        /// they query again or the caller raises the event.
        /// </summary>
        public void ResetExecutionState()
        {
            _wasStarted = false;
        }

        #endregion Public methods

        #region Override

        protected override Action HandleExecute(Func<Task> execute)
        {
            return async () =>
            {
                try
                {
                    // This goes through the inner command, so any tap after the first run has
                    // started returns here.
                    if (!CanExecute())
                        return;

                    var task = execute();
                    // Set only after execute() returns its task: if the delegate throws
                    // synchronously, the flag stays false and the catch block handles the
                    // exception.
                    _wasStarted = true;
                    CurrentExecute = task;

                    await task;
                }
                catch (Exception exception)
                {
                    // Clearing the flag on failure lets a failed or cancelled run be tried again
                    // without a reset.
                    _wasStarted = false;
                    Mvx.Resolve<IErrorHandler>().Handle(exception);
                }
            };
        }

        protected override Func<bool> HandleCanExecute(Func<bool> canExecute)
        {
            // _wasStarted is tested first, so the user predicate is skipped once a run has begun;
            // a null predicate counts as true.
            return () => !_wasStarted && (canExecute == null || canExecute());
        }

        #endregion Override

        #region Private members

        /// <summary>
        /// A successful run never clears this flag; only ResetExecutionState or a thrown exception
        /// does.
        /// </summary>
        private bool _wasStarted;

        #endregion Private members
    }

    /// <summary>
    /// Command with parameter that ensures that the execution only happens once.
    /// This is useful for button that could be triggered multiple times on MvvmCrossView.
    /// </summary>
    public class SingleExecutionCommand<T> : AsyncCommandBase<T>
    {
        #region Constructors

        public SingleExecutionCommand(Func<T, Task> execute, Func<T, bool> canExecute = null,
            bool waitForCompletion = true) :
            base(execute, canExecute)
        {
        }

        #endregion Constructors

        #region Public methods

        public void ResetExecutionState()
        {
            _wasStarted = false;
        }

        #endregion Public methods

        #region Override

        protected override Action<T> HandleExecute(Func<T, Task> execute)
        {
            return async x =>
            {
                try
                {
                    // The check uses the actual parameter, so a predicate that depends on the
                    // parameter is applied to it.
                    if (!CanExecute(x))
                        return;

                    var task = execute(x);
                    _wasStarted = true;
                    CurrentExecute = task;

                    await task;
                }
                catch (Exception exception)
                {
                    _wasStarted = false;
                    Mvx.Resolve<IErrorHandler>().Handle(exception);
                }
            };
        }

        protected override Func<T, bool> HandleCanExecute(Func<T, bool> canExecute)
        {
            // Same gate as the non-generic form, with the parameter forwarded to the user
            // predicate.
            return x => !_wasStarted && (canExecute == null || canExecute(x));
        }

        #endregion Override

        #region Private members

        private bool _wasStarted;

        #endregion Private members
    }
}
