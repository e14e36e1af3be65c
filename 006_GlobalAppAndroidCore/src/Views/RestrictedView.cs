using Android.OS;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Screen held while access is blocked: the restriction text, the e-mail and phone blocks and the recheck
    /// button, which is the only way out. Its view keeps the focus and takes the back key.
    /// </summary>
    [MvxViewFor(typeof(RestrictedViewModel))]
    public class RestrictedView : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_restricted, null);
            view.FocusableInTouchMode = true;
            view.RequestFocus();
            view.KeyPress += (sender, e) => e.Handled = e.KeyCode == Keycode.Back;
            return view;
        }
    }
}
