/*
 * Base for async commands: it adds CurrentExecute, which starts as an already completed task, and
 * ExecuteAsync, which triggers Execute and returns the task the subclass stored during that call.
 * This lets callers await a run that the inner command starts without awaiting.
 */
using System;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Commands
{
    public abstract class AsyncCommandBase : MvxCommandComposition
    {
        protected AsyncCommandBase(Func<Task> execute, Func<bool> canExecute = null) : base(execute, canExecute)
        {
            // Make sure CurrentExecute doesn't crash if ExecuteAsync has't started yet
            CurrentExecute = Task.FromResult(0);
        }

        public Task CurrentExecute { get; protected set; }

        public Task ExecuteAsync(object parameter = null)
        {
            Execute(parameter);
            // If the run was refused by CanExecute, this is the previous run's task, or the
            // initial completed one.
            return CurrentExecute;
        }
    }

    public abstract class AsyncCommandBase<T> : MvxCommandComposition<T>
    {
        protected AsyncCommandBase(Func<T, Task> execute, Func<T, bool> canExecute = null) : base(execute, canExecute)
        {
            // Make sure CurrentExecute doesn't crash if ExecuteAsync has't started yet
            CurrentExecute = Task.FromResult(0);
        }

        public Task CurrentExecute { get; protected set; }

        public Task ExecuteAsync(object parameter = null)
        {
            Execute(parameter);
            return CurrentExecute;
        }
    }
}
