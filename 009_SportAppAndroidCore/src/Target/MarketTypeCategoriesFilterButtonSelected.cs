/*
 * One-way MvvmCross target binding that copies a bound bool into a Button's Selected state, which
 * drives any selected entries in the button's state-list drawables or colors.
 */
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace Sport.AppAndroid.Core.Target
{
    public class MarketTypeCategoriesFilterButtonSelected : MvxAndroidTargetBinding
    {
        public MarketTypeCategoriesFilterButtonSelected(Android.Views.View view)
            : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            Button button = (Button)target;
            if (button == null)
                return;

            // The value is unboxed as bool; both branches just assign it to Selected, so false
            // clears an earlier selection.
            bool selected = (bool)value;
            if (selected)
                button.Selected = true;

            else
            {
                button.Selected = false;
            }
        } 
    }
}
