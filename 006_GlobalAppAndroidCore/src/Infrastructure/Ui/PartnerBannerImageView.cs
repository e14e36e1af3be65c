/*
 * Full-width banner image that opens the register view model when tapped. When the bitmap is
 * narrower than the measured width, it sizes its height to keep the bitmap's aspect ratio.
 * SetImageBitmap records the bitmap size, and OnMeasure applies it after the base measurement.
 * Every constructor runs the same Init, which sets fit-center scaling, match-parent width and
 * wrap-content height.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.Core.ViewModels;
using System;
using System.Drawing;
using Size = System.Drawing.Size;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class PartnerBannerImageView :MvxEvsavelImageView
    {
        private Size _bitmapSize;

        public PartnerBannerImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public PartnerBannerImageView(Context context)
            : base(context)
        {
            Init();
        }

        protected PartnerBannerImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }


        private void Init()
        {
            SetAdjustViewBounds(true);
            SetScaleType(ScaleType.FitCenter);
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            // Removing the handler before adding it keeps a single click handler even if Init runs
            // more than once.
            Click -= OnClick;
            Click += OnClick;
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            var mvxViewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();

            // A tap on the banner always navigates to RegisterViewModel with no parameters.
            mvxViewDispatcher.ShowViewModel(new MvxViewModelRequest(typeof(RegisterViewModel), null, null, null));
        }

        public override void SetImageBitmap(Bitmap bm)
        {
            // A null bitmap leaves the previously recorded size in place.
            if (bm != null)
                _bitmapSize = new Size(bm.Width, bm.Height);

            base.SetImageBitmap(bm);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // An empty size means no bitmap has been set yet, so the base measurement stands.
            if (_bitmapSize == new Size())
                return;

            var parentWidth = MeasuredWidth;
            var parentHeight = MeasuredHeight;
            // Example: a 300x100 bitmap in a 600-wide view gives ratio 3 and a width difference of
            // 300. That adds 100 to the height, for 200, which keeps the 3:1 shape. A bitmap as
            // wide as the view or wider keeps the base height.
            if (_bitmapSize.Width < parentWidth)
            {
                var scaleRatio = (double)_bitmapSize.Width /_bitmapSize.Height;

                var diffPixels = parentWidth - _bitmapSize.Width;
                var diffPixelsHeight = diffPixels / scaleRatio;
                parentHeight = (int)Math.Round(_bitmapSize.Height + diffPixelsHeight);
            }

            // The width always stays the base measured width.
            SetMeasuredDimension(parentWidth, parentHeight);
        }
    }
}
