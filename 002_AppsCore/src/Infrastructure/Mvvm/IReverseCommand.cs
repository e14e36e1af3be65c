/*
 * An ICommand that also exposes a CommandExecuted event for listeners.
 */
using System;
using System.Windows.Input;

namespace Apps.Core.Infrastructure.Mvvm
{
    public interface IReverseCommand : ICommand
    {
        event EventHandler<EventArgs> CommandExecuted;
    }
}
