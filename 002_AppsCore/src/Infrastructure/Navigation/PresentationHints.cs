using System;
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Navigation
{
    /// <summary>
    /// Back to the first screen of the current host.
    /// </summary>
    public class BackToRootPresentationHint : MvxPresentationHint
    {
        public BackToRootPresentationHint(object sender = null)
        {
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    /// <summary>
    /// Back to the root of the universe (the sport home), leaving the global screens.
    /// </summary>
    public class BackToUniverseRootPresentationHint : MvxPresentationHint
    {
        public BackToUniverseRootPresentationHint(object sender = null)
        {
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    /// <summary>
    /// Back to the last screen of a view model type.
    /// </summary>
    public class BackToViewModelPresentationHint : MvxPresentationHint
    {
        public BackToViewModelPresentationHint(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; private set; }
    }

    /// <summary>
    /// Shows a view model after clearing the host's history.
    /// </summary>
    public class NavigateAndClearHistoryPresentationHint : MvxPresentationHint
    {
        public NavigateAndClearHistoryPresentationHint(Type viewModelType, object parameters = null)
        {
            ViewModelType = viewModelType;
            Parameters = parameters;
        }

        public Type ViewModelType { get; private set; }

        public object Parameters { get; private set; }
    }
}
