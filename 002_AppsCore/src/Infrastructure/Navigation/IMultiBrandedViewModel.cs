/*
 * Gives the interface type to use when navigating to this view model.
 */
using System;

namespace Apps.Core.Infrastructure.Navigation
{
    public interface IMultiBrandedViewModel
    {
        Type InterfaceForNavigation { get; }
    }
}
