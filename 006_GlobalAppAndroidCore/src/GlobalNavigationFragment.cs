/*
 * An abstract base fragment that inflates its layout with MvvmCross bindings and includes a footer
 * when the layout has the footer container. It mirrors the fragment's pause and resume into
 * VisibleViewModel's visibility flags. On destroy it kills KillableViewModel.
 */
using AppAndroid.Core.Views;
using Apps.Core.Infrastructure.Mvvm;
using Android.OS;
using Cirrious.MvvmCross.ViewModels;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Global.AppAndroid.Core.Infrastructure.Ui;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Global.AppAndroid.Core
{
	// As a base for the new screen concept - it was decided to not reuse existing NavigationView (too many dependencies) and create new one
	public abstract class GlobalNavigationFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : class, IMvxViewModel
	{
		private readonly int _layoutId;
		private readonly int _footerContainerId;
		/// <summary>
		/// Holds the visibility saved in OnPause before visibility is forced off, so OnResume can
		/// restore it. On the first resume it is false, so only the pre-visible flag is set.
		/// </summary>
		private bool _isVisible;

		protected GlobalNavigationFragment(int layoutId, int footerContainerId) : base()
		{
			_layoutId = layoutId;
			_footerContainerId = footerContainerId;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(_layoutId, null);

			var footerContainer = view.FindViewById<FrameLayout>(_footerContainerId);
            if (footerContainer != null)
            {
                // The footer is requested only when the inflated layout actually contains the
                // container id.
                Activity.IncludeFooter<TViewModel>(_footerContainerId);
            }

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			if (VisibleViewModel == null)
				return;

			VisibleViewModel.SetIsPreVisible(true);
			if (_isVisible)
			{
				VisibleViewModel.SetIsVisible(true);
			}
			// Captures the current visibility, so a view model made visible elsewhere is restored
			// after the next pause.
			_isVisible = VisibleViewModel.GetIsVisible();
		}

		public override void OnPause()
		{
			if (VisibleViewModel != null)
			{
				_isVisible = VisibleViewModel.GetIsVisible();
				VisibleViewModel.SetIsPreVisible(false);
				VisibleViewModel.SetIsVisible(false);
			}
			base.OnPause();
		}

		public override void OnDestroy()
		{
			KillableViewModel?.KillMe();
			base.OnDestroy();
		}
	}
}
