/*
 * Holds the root view model type passed in at construction and hands it back unchanged through the
 * IRootViewModelLocator interface.
 */
using System;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    public class RootViewModelLocator : IRootViewModelLocator
    {
        private readonly Type _rootViewModelType;

        public RootViewModelLocator(Type rootViewModelType)
        {
            _rootViewModelType = rootViewModelType;
        }

        public Type GetRootViewModelType()
        {
            return _rootViewModelType;
        }
    }
}
