/*
 * Exposes, read-only, the Type used as the main view model.
 */
using System;
using Global.Core.ViewModels;

namespace Global.Core.Infrastructure
{
    public interface IMainViewModelProvider
    {
        Type MainViewModelType { get; }

    }
}
