/*
 * A command that can always run; executing it ignores its parameter and raises CommandExecuted
 * with empty event args, so subscribers learn of each invocation.
 */
using System;
using System.Windows.Input;

namespace Apps.Core.Infrastructure.Mvvm
{
    public class ReverseCommand : IReverseCommand
    {
        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            OnCommandExecuted();
        }

        #endregion

        #region ICommand Events

#pragma warning disable 067
        public event EventHandler CanExecuteChanged;
#pragma warning restore 067

        public event EventHandler<EventArgs> CommandExecuted;

        #endregion

        #region ICommand Raisers

        protected virtual void OnCommandExecuted()
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null dereference.
            var handler = CommandExecuted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion
    }
}
