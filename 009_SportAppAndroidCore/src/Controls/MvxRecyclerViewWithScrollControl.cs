/*
 * An MvxRecyclerView whose vertical scrolling can be switched off, and which records whether the
 * user is dragging. Every constructor starts with scrolling enabled.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;

namespace Sport.AppAndroid.Core.Controls {
	public class MvxRecyclerViewWithScrollControl : MvxRecyclerView {
		public bool IsScrollEnabled { get; private set; }
		public bool IsCurrentlyScrolling { get; private set; }

		public void EnableScroll() {
			IsScrollEnabled = true;
		}
		public void DisableScroll()
		{
			IsScrollEnabled = false;
		}

		protected MvxRecyclerViewWithScrollControl (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			EnableScroll();
		}

		public MvxRecyclerViewWithScrollControl (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			EnableScroll();
		}

		public MvxRecyclerViewWithScrollControl (Context context, IAttributeSet attrs, int defStyle)
			: base (context, attrs, defStyle)
		{
			EnableScroll();
		}

		public MvxRecyclerViewWithScrollControl (Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter)
			: base (context, attrs, defStyle, adapter)
		{
			EnableScroll();
		}

		public override bool CanScrollVertically (int direction)
		{
			// While disabled, it reports no vertical scroll in either direction. While enabled,
			// the base check still decides.
			return IsScrollEnabled && base.CanScrollVertically (direction);
		}

		public override void OnScrollStateChanged (int state)
		{
			// The settling state is not handled, so after a drag IsCurrentlyScrolling stays true
			// through the fling and turns false only at idle.
			switch (state) {
			case ScrollStateDragging:
				IsCurrentlyScrolling = true;
				break;
			case ScrollStateIdle:
				IsCurrentlyScrolling = false;
				break;
			}

			base.OnScrollStateChanged (state);
		}
	}
}
