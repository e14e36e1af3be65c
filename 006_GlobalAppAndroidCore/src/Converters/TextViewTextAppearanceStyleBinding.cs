/*
 * Custom TextAppearance binding target for a TextView. Incoming values are turned into strings and
 * looked up in a name-to-style map that holds only "UrlLink". A matching entry applies that style
 * resource through the application context.
 */
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using System;
using System.Collections.Generic;

namespace Global.AppAndroid.Core.Converters
{
    public class TextViewTextAppearanceStyleBinding : MvxTargetBinding
    {
        public const string Property = "TextAppearance";
        private Dictionary<string, int> styleMap;
        public TextViewTextAppearanceStyleBinding(TextView target)
            : base(target)
        {
            this.styleMap = new Dictionary<string, int>()
            {
                { "UrlLink", Resource.Style.UrlLink }
            };
        }

        private TextView TextView => (TextView)Target;

        public override void SetValue(object value)
        {
            // A value that is not in the map, including null, which interpolates to an empty
            // string, leaves the TextView unchanged.
            if(this.styleMap.TryGetValue($"{value}", out int style))
            {
                this.TextView.SetTextAppearance(Android.App.Application.Context, style);
            }
        }

        public override Type TargetType => typeof(int);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
    }
}
