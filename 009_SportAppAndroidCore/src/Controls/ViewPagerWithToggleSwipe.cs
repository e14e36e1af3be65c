/*
 * A ViewPager whose swipe paging can be switched off. While SwipingEnabled is false it neither
 * intercepts nor consumes touches, so child views still get them. Every constructor enables
 * swiping.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Sport.AppAndroid.Core.Controls {
	public class ViewPagerWithToggleSwipe : ViewPager {
		public bool SwipingEnabled { get; set; }

		public ViewPagerWithToggleSwipe(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
			SwipingEnabled = true;
		}

		public ViewPagerWithToggleSwipe (Context context) : base (context) {
			SwipingEnabled = true;
		}

		public ViewPagerWithToggleSwipe (Context context, IAttributeSet attrs) : base (context, attrs) {
			SwipingEnabled = true;
		}

		public override bool OnInterceptTouchEvent (MotionEvent ev) {
			if (SwipingEnabled) {
				return base.OnInterceptTouchEvent(ev);
			} else
				return false;
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			if (SwipingEnabled) {
				return base.OnTouchEvent(e);
			} else
				return false;
		}
	}
}
