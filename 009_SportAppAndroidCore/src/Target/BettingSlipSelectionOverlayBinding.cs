/*
 * One-way MvvmCross target binding that dims a view with a translucent white layer on its overlay
 * while the bound bool is true, and removes the layer when it is false.
 */
using System;
using Android.Views;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

using Color = Android.Graphics.Color;
using Rectangle = Android.Graphics.Drawables.ShapeDrawable;

namespace Sport.AppAndroid.Core.Target
{
    public class BettingSlipSelectionOverlayBinding : MvxAndroidTargetBinding
    {
        public BettingSlipSelectionOverlayBinding(View view)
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
            // Clearing first means repeated true values never stack layers; it also removes any
            // other drawable placed on this view's overlay.
            view.Overlay.Clear();
            if ((bool)value)
            {
                var overlay = view.Overlay;
                // Alpha 150 out of 255 makes the white layer roughly 59% opaque, so the content
                // beneath stays visible but faded.
                var translucentWhite = new Rectangle
                    {
                        Alpha = 150
                    };
                translucentWhite.Paint.Color = Color.White;
                // Bounds are copied from the view's size at binding time and are not updated
                // after a later layout change.
                translucentWhite.Bounds.Bottom = view.Height;
                translucentWhite.Bounds.Left = 0;
                translucentWhite.Bounds.Right = view.Width;
                translucentWhite.Bounds.Top = 0;
                overlay.Add(translucentWhite);
            }
        }
    }
}
