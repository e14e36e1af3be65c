/*
 * Turns an async delegate into a command that, while waitForCompletion is true, reports CanExecute
 * false until the current run's task ends, then raises CanExecuteChanged so bound views query it
 * again. Each run's task is stored in CurrentExecute for ExecuteAsync. A TaskCanceledException is
 * swallowed, and any other exception goes to the IErrorHandler resolved from Mvx. The busy flag
 * and the user predicate are combined in HandleCanExecute, which the base class wires into its
 * inner MvxCommand.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure.Commands
{
    public class AsyncCommand : AsyncCommandBase
    {
        /// <summary>
        /// When false, _executionPending is set to false at the start of a run, so CanExecute
        /// ignores running tasks and overlapping runs are allowed.
        /// </summary>
        private readonly bool _waitForCompletion;
        private bool _executionPending;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool waitForCompletion = true) :
            base(execute, canExecute)
        {
            _waitForCompletion = waitForCompletion;
        }

        protected override Action HandleExecute(Func<Task> execute)
        {
            return async () =>
            {
                try
                {
                    // This goes through the inner MvxCommand, so it includes _executionPending: a
                    // second tap during a waiting run returns here.
                    if (!CanExecute())
                        return;

                    // Set before execute() is called so that any check made while the delegate
                    // runs already sees the command as busy.
                    _executionPending = _waitForCompletion;

                    var task = execute();
                    // ExecuteAsync reads CurrentExecute right after Execute returns; the lambda
                    // runs synchronously up to its first await, so the new task is stored by then.
                    CurrentExecute = task;

                    await task;

                    _executionPending = false;
                    // Listeners are notified only after a successful run; on a fault or
                    // cancellation the finally block clears the flag without raising the event.
                    RaiseCanExecuteChanged();
                }
                catch (TaskCanceledException)
                {
                    // A cancelled run is no error: it goes neither to the error handler nor,
                    // from this async void lambda, to the synchronization context.
                }
                catch (Exception ex)
                {
                    Mvx.Resolve<IErrorHandler>().Handle(ex);
                }
                finally
                {
                    _executionPending = false;
                }
            };
        }

        protected override Func<bool> HandleCanExecute(Func<bool> canExecute)
        {
            // The busy flag is tested first, so the user predicate is not called during a waiting
            // run; a null predicate counts as always true when idle.
            return () => !_executionPending && (canExecute == null || canExecute());
        }
    }

    /// <summary>
    /// Same busy tracking for a delegate with a parameter; the value passed to Execute reaches both
    /// execute and canExecute as x.
    /// </summary>
    public class AsyncCommand<T> : AsyncCommandBase<T>
    {
        private readonly bool _waitForCompletion;
        private bool _executionPending;

        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool waitForCompletion = true) :
            base(execute, canExecute)
        {
            _waitForCompletion = waitForCompletion;
        }

        protected override Action<T> HandleExecute(Func<T, Task> execute)
        {
            return async x =>
            {
                try
                {
                    _executionPending = _waitForCompletion;

                    var task = execute(x);
                    CurrentExecute = task;

                    await task;

                    _executionPending = false;
                    RaiseCanExecuteChanged();
                }
                catch (TaskCanceledException)
                {
                }
                catch (Exception ex)
                {
                    Mvx.Resolve<IErrorHandler>().Handle(ex);
                }
                finally
                {
                    _executionPending = false;
                }
            };
        }

        protected override Func<T, bool> HandleCanExecute(Func<T, bool> canExecute)
        {
            return x => !_executionPending && (canExecute == null || canExecute(x));
        }
    }
}
