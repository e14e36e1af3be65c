/*
 * Declares one query: the Type of the root view model, for navigation.
 */
using System;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    public interface IRootViewModelLocator
    {
        Type GetRootViewModelType();
    }
}
