// Stand-in for MvvmCross 3's commands (Cirrious.MvvmCross.ViewModels): ICommand with RaiseCanExecuteChanged.
using System;
using System.Windows.Input;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Platform;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public abstract class MvxCommandBase : MvxMainThreadDispatchingObject
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            InvokeOnMainThread(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) { return CanExecute(); }

        public bool CanExecute() { return _canExecute == null || _canExecute(); }

        public void Execute(object parameter) { Execute(); }

        public void Execute()
        {
            if (CanExecute()) _execute();
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        private static T Cast(object parameter)
        {
            // No parameter (a click) gives the type's default: false for a bool command.
            if (parameter == null) return default(T);
            if (parameter is T) return (T)parameter;
            // In this stub a parameter that is not a T, such as a string from a layout, is
            // converted to T by its text, whereas MvvmCross casts the parameter to T, so a
            // mismatched type throws there.
            return (T)MvxSimpleValueConverter.FromString(parameter.ToString(), typeof(T));
        }

        public bool CanExecute(object parameter) { return _canExecute == null || _canExecute(Cast(parameter)); }

        public bool CanExecute() { return CanExecute(null); }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) _execute(Cast(parameter));
        }

        public void Execute() { Execute(null); }
    }
}
