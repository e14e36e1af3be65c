using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Views
{
    /// <summary>
    /// Dialog fragment that shows the view model registered for TInterface, shared with the services
    /// that prepare it, instead of a new one, and starts it. Without such a registration it loads one
    /// from its request.
    /// </summary>
    public abstract class MvxBaseSharedDialogFragment<TInterface, TViewModel> : MvxBaseDialogFragment<TViewModel>
        where TInterface : class
        where TViewModel : class, IMvxViewModel, TInterface
    {
        protected override TViewModel ResolveViewModel()
        {
            TInterface shared;
            if (Mvx.TryResolve(out shared) && shared is TViewModel)
            {
                // Started at each showing, as the loader starts a view model it makes: its content is read again.
                ((TViewModel)shared).Start();
                return (TViewModel)shared;
            }

            return base.ResolveViewModel();
        }
    }
}
