using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Views
{
    /// <summary>
    /// Base of the app's fragments. The view model is seen through the roles that screens react to:
    /// visible (told when the fragment shows or hides) and killable (dropped with the fragment).
    /// </summary>
    public abstract class BaseFragment : MvxFragment
    {
        /// <summary>
        /// Null when the view model does not track its visibility.
        /// </summary>
        protected IVisible VisibleViewModel
        {
            get { return ViewModel as IVisible; }
        }

        protected IKillable KillableViewModel
        {
            get { return ViewModel as IKillable; }
        }
    }

    public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
