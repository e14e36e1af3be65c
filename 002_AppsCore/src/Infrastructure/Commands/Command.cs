/*
 * Synchronous MvxCommand variants that wrap the action before handing it to the base class. The
 * non-generic form uses ErrorHandler.Wrap. The generic form catches every exception, logs it with
 * Logger.LogError and does not rethrow, so nothing propagates out of Execute.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Commands
{
    public class Command : MvxCommand
    {
        public Command(Action execute) : base(ErrorHandler.Wrap(execute))
        {
        }

        public Command(Action execute, Func<bool> canExecute) : base(ErrorHandler.Wrap(execute), canExecute)
        {
        }
    }

    public class Command<T> : MvxCommand<T>
    {
        public Command(Action<T> execute) : base(HandleErrors(execute))
        {
        }

        public Command(Action<T> execute, Func<T, bool> canExecute) : base(HandleErrors(execute), canExecute)
        {
        }

        private static Action<T> HandleErrors(Action<T> execute)
        {
            return x =>
            {
                try
                {
                    execute(x);
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            };
        }
    }
}
