/*
 * One-way MvvmCross target binding that covers a view with a translucent white layer while the
 * bound flag is false, meaning editing is disabled, and clears the layer when it is true. The flag
 * is kept in _editEnable and the view is captured at construction, and RedrawOverlay rebuilds the
 * overlay from those two fields.
 */
using System;
using Android.Views;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

using Color = Android.Graphics.Color;
using Rectangle = Android.Graphics.Drawables.ShapeDrawable;
using View = Android.Views.View;
namespace Sport.AppAndroid.Core.Target
{
    public class MultipleBetSectionOverlayBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Kept from the constructor; SetValueImpl ignores its target argument and always draws on
        /// this view.
        /// </summary>
        private readonly View _view;
        /// <summary>
        /// No overlay exists until the first value arrives, because only SetValueImpl calls
        /// RedrawOverlay.
        /// </summary>
        private bool _editEnable = false;
        public MultipleBetSectionOverlayBinding(View view)
            : base(view)
        {
            _view = view;
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object editEnable)
        {
            _editEnable = (bool)editEnable;
            RedrawOverlay();
        }

        private void RedrawOverlay()
        {
            _view.Overlay.Clear();
            if (!_editEnable)
            {
                var translucentWhite = new Rectangle
                {
                    Alpha = 150
                };
                translucentWhite.Paint.Color = Color.White;
                // Bounds are taken from the view's current size and are not refreshed on a
                // later layout.
                translucentWhite.Bounds.Bottom = _view.Height;
                translucentWhite.Bounds.Left = 0;
                translucentWhite.Bounds.Right = _view.Width;
                translucentWhite.Bounds.Top = 0;
                _view.Overlay.Add(translucentWhite);
            }
        }
    }
}
