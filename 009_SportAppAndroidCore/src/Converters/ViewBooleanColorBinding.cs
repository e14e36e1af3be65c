/*
 * Custom MvvmCross target binding, registered under the property name BackgroundColor, that sets
 * an Android View's background from a bound Color value, one way from source to view.
 */
using System;
using Android.Views;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Bindings.Target;

using Android.Graphics;

namespace Sport.AppAndroid.Core.Converters
{
    public class ViewBooleanColorBinding : MvxTargetBinding
    {
        public const string Property = "BackgroundColor";

        public ViewBooleanColorBinding(View target)
            : base(target)
        {
        }

        View View
        {
            get { return (View)Target; }
        }

        public override void SetValue(object value)
        {
            // The value must be an Android.Graphics.Color; null or any other type fails the cast.
            View.SetBackgroundColor((Color)value);
        }

        public override Type TargetType
        {
            get { return typeof(Color); }
        }
        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }
    }
}
