/*
 * Help icon that shows a tooltip popup when tapped, using the text set through SetText. Each tap
 * inflates the tooltip layout and fills its text view. It then shows the layout in a focusable,
 * full-width popup window placed at the icon's screen position, 30 pixels lower. Every constructor
 * runs Init, which sets the help drawable and fit-center scaling and attaches the click handler.
 * The View.IOnClickListener method dismisses the popup from the most recent tap.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using System;

namespace Global.AppAndroid.Core.Infrastructure.Ui.Tooltip
{
    [Register("Evsavel.Tooltip")]
    public class TooltipImageView : ImageView, View.IOnClickListener
    {
        #region contructors
        public TooltipImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public TooltipImageView(Context context)
            : base(context)
        {
            Init();
        }

        public TooltipImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public TooltipImageView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public TooltipImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }
        #endregion

        public void Init()
        {
            SetImageResource(Resource.Drawable.global_help);
            SetScaleType(ImageView.ScaleType.FitCenter);

            // Removing the handler first keeps one handler attached if Init runs again.
            Click -= OnClick;
            Click += OnClick;
        }

        private PopupWindow popup;
        /// <summary>
        /// Read at tap time, so SetText can change the text between taps.
        /// </summary>
        private string _text;

        public void SetText(string value)
        {
            _text = value;
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            // The popup is attached to the current top activity, which is resolved at tap time.
            ShowPopup(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
        }

        private void ShowPopup(Activity context)
        {
            // Filled with the top-left corner of this view in screen coordinates, x first and then
            // y.
            var location = new int[2];
            this.GetLocationOnScreen (location);

            var p = new Android.Graphics.Point
            {
                X = location[0],
                Y = location[1]
            };

            LinearLayout viewGroup = (LinearLayout)context.FindViewById(Resource.Id.global_tooltip);
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // When the activity has a view with the tooltip id, Inflate attaches the layout to it
            // and returns that parent. Otherwise it returns the inflated layout itself.
            View layout = layoutInflater.Inflate(Resource.Layout.global_tooltip, viewGroup);

            TextView tooltipText = layout.FindViewById<TextView>(Resource.Id.global_tooltip_textview);
            tooltipText.Text = _text;

            popup = new PopupWindow(context);
            popup.ContentView = layout;
            // -1 and -2 are the match-parent and wrap-content layout constants: full width, with
            // the height fitted to the content.
            popup.Width = -1;
            popup.Height = -2;
            // Focusable, so the popup takes key events such as the back key.
            popup.Focusable = true;

            int OFFSET_X = 0;
            // Example: an icon at (40, 500) on screen puts the popup's top-left corner at (40,
            // 530).
            int OFFSET_Y = 30;

            popup.SetBackgroundDrawable(new BitmapDrawable());
            popup.ShowAtLocation(this, GravityFlags.NoGravity, p.X + OFFSET_X, p.Y + OFFSET_Y);
        }

            public void OnClick(View v)
            {
                popup.Dismiss();
            }
    }
}
