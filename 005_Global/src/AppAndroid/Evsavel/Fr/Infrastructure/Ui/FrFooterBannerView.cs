/*
 * Image view, exposed to Android layouts under a registered Java name, that shows an animated
 * footer banner and opens an external information page through the hyper-text service when tapped.
 * Every constructor funnels into Init to attach the click handler, and Dispose detaches it.
 */
#region

using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Global.Core.Infrastructure.Ui.Html;
using Cirrious.CrossCore;
using Resource = Sport.AppAndroid.Evsavel.Fr.Resource;

#endregion

namespace Global.AppAndroid.Evsavel.Fr.Infrastructure.Ui
{
    [Register("Evsavel.FrFooterBanner")]
    public class FrFooterBannerView : ImageView
    {
        /// <summary>
        /// Used when the runtime wraps an existing Java instance; it still calls Init so the click
        /// handler is attached.
        /// </summary>
        public FrFooterBannerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public FrFooterBannerView(Context context) : base(context)
        {
            Init();
        }

        public FrFooterBannerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public FrFooterBannerView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public FrFooterBannerView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Runs on every draw, so the background is reset and the animation restarted each time
            // the view redraws; the cast below throws if the drawable is not an AnimationDrawable.
            SetBackgroundResource(Resource.Drawable.global_footer_banner_looper);
            var animationDrawable = (AnimationDrawable)Background;
            animationDrawable.Start();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Click -= OnClick;

            base.Dispose(disposing);
        }

        private void Init()
        {
            // Removing before adding keeps exactly one subscription even if Init runs more than
            // once on the same instance.
            Click -= OnClick;
            Click += OnClick;
        }

        /// <summary>
        /// Static, so the handler keeps no reference to the view; the service is resolved at click
        /// time.
        /// </summary>
        private static void OnClick(object sender, EventArgs eventArgs)
        {
            var hyperTextService = Mvx.Resolve<IHyperTextService>();
            hyperTextService.Open(new HtmlUrl("http://www.joueurs-info-service.fr/", null));
        }
    }
}
