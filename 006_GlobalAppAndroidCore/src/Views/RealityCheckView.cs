/*
 * Full-screen, non-cancelable reality check dialog built on MvxBaseSharedDialogFragment with
 * IRealityCheckViewModel and RealityCheckViewModel, inflated from global_reality_check_layout with
 * bindings.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels;
using Apps.Core.Infrastructure.Mvvm;
using AppAndroid.Core.Views;
namespace Global.AppAndroid.Core.Views
{
    public class RealityCheckView : MvxBaseSharedDialogFragment<IRealityCheckViewModel, RealityCheckViewModel>, View.IOnTouchListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_reality_check_layout, null);
            // Window features must be requested before the dialog's content is set, which
            // DialogFragment does only after OnCreateView returns.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));


            // Back presses and touches outside the dialog no longer dismiss it.
            Cancelable = false;

            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Returns false, so the touch is not consumed.
            return false;
        }
    }
}
