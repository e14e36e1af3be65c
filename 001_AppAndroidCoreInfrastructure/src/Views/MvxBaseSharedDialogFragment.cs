using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Views
{
    /// <summary>
    /// Dialog fragment that shows the view model registered for TInterface, shared with the services
    /// that prepare it, instead of a new one. Without such a registration it loads one from its
    /// request. The shared one is started for each showing, as a loaded one is (its texts and data are read then).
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
                ((TViewModel)shared).Start();
                return (TViewModel)shared;
            }

            return base.ResolveViewModel();
        }
    }
}
