/*
 * One-way MvvmCross target binding that paints a view's background from a bool: true gives the
 * errorBs color resource and false gives white.
 */
using System;
using Android.Views;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Sport.AppAndroid.Core.Target
{
    public class AndroidBettingSlipSelectionBackgroundColorBinding : MvxAndroidTargetBinding
    {
        public AndroidBettingSlipSelectionBackgroundColorBinding(View view)
            : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof (bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            View view = (View)target;
            if (view == null)
                return;
            // The value is unboxed as bool, and the chosen color resource id is resolved through
            // the view's Resources before being applied.
            int color = (bool)value ? Resource.Color.errorBs : Resource.Color.white;
            view.SetBackgroundColor(view.Resources.GetColor(color));        
        }

    }
}
