/*
 * Colours a message amount. The converter maps the detail view model to black when there is no
 * amount, dark red when the amount is negative, and dark green otherwise. The target binding
 * applies the resulting Color as a TextView's text colour.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Widget;
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Global.Core.ViewModels.Auth.Recap;

namespace Global.AppAndroid.Core.Converters
{
    public class ArjelMessageAmountColorConverter : MvxValueConverter<ArjelMessageDetailViewModel, Color>
    {
        protected override Color Convert(ArjelMessageDetailViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value.Amount.HasValue)
                return Color.Black;
            // Zero counts as not negative, so an amount of 0 shows in dark green.
            return (value.Amount < 0)
                ? Color.DarkRed
                : Color.DarkGreen;
        }
    }

    public class ArjelMessageAmountColorBinding : MvxTargetBinding
    {
        /// <summary>
        /// Name of the TextView target property that this binding sets.
        /// </summary>
        public const string Property = "TextColor";

        public ArjelMessageAmountColorBinding(TextView target)
            : base(target)
        {
        }

        private TextView TextView => (TextView)Target;

        public override void SetValue(object value)
        {
            // The incoming value is unboxed straight to Color, so any other type throws.
            TextView.SetTextColor((Color)value);
        }

        public override Type TargetType => typeof(Color);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
    }
}
