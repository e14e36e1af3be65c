/*
 * Adapts async delegates to the MvvmCross command interfaces by composition. The constructor
 * passes the delegates to the abstract HandleExecute and HandleCanExecute hooks, which turn them
 * into a synchronous action and a predicate, and builds an inner MvxCommand from the results.
 * Every public member, including the CanExecuteChanged accessors, forwards to that inner command,
 * so subscribers attach to it directly. The generic form does the same with MvxCommand<T>.
 */
using System;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using ICommand = System.Windows.Input.ICommand;

namespace Apps.Core.Infrastructure.Commands
{
    public abstract class MvxCommandComposition : IMvxCommand, ICommand
    {
        protected abstract Action HandleExecute(Func<Task> execute);
        protected abstract Func<bool> HandleCanExecute(Func<bool> canExecute);

        protected MvxCommandComposition(Func<Task> execute, Func<bool> canExecute = null)
        {
            // The hooks are virtual calls made from the base constructor, so they run before the
            // subclass constructor body; the lambdas they return may read subclass fields only
            // when invoked, not when built. canExecute may be null here, and the hooks must accept
            // that.
            Command = new MvxCommand(HandleExecute(execute), HandleCanExecute(canExecute));
        }

        /// <summary>
        /// Replacing Command after construction would strand existing CanExecuteChanged subscribers
        /// on the old instance.
        /// </summary>
        protected MvxCommand Command { get; set; }

        #region implemented abstract members of MvxCommand

        public bool CanExecute(object parameter)
        {
            return Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            Command.Execute(parameter);
        }

        #endregion implemented abstract members of MvxCommand

        /// <summary>
        /// Parameterless overloads, which subclass lambdas use to recheck availability before
        /// starting a run.
        /// </summary>
        public void Execute()
        {
            Command.Execute();
        }

        public bool CanExecute()
        {
            return Command.CanExecute();
        }

        public event EventHandler CanExecuteChanged
        {
            add { Command.CanExecuteChanged += value; }
            remove { Command.CanExecuteChanged -= value; }
        }

        public void RaiseCanExecuteChanged()
        {
            Command.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Generic counterpart: the subclass hooks receive typed delegates, and the inner
    /// MvxCommand&lt;T&gt; supplies the object-typed ICommand surface.
    /// </summary>
    public abstract class MvxCommandComposition<T> : IMvxCommand, ICommand
    {
        protected abstract Action<T> HandleExecute(Func<T, Task> execute);
        protected abstract Func<T, bool> HandleCanExecute(Func<T, bool> canExecute);

        /// <summary>
        /// Generic parameter's Command with an Asynchronous Task Command
        /// </summary>
        protected MvxCommandComposition(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            Command = new MvxCommand<T>(HandleExecute(execute), HandleCanExecute(canExecute));
        }

        protected MvxCommand<T> Command { get; set; }

        #region implemented abstract members of MvxCommand<T>

        public bool CanExecute(object parameter)
        {
            return Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            Command.Execute(parameter);
        }

        #endregion implemented abstract members of MvxCommand<T>

        public void Execute()
        {
            Command.Execute();
        }

        public bool CanExecute()
        {
            return Command.CanExecute();
        }

        public event EventHandler CanExecuteChanged
        {
            add { Command.CanExecuteChanged += value; }
            remove { Command.CanExecuteChanged -= value; }
        }

        public void RaiseCanExecuteChanged()
        {
            Command.RaiseCanExecuteChanged();
        }
    }
}
