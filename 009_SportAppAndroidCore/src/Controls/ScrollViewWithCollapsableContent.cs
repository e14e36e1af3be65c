/*
 * A ScrollView that fades a header layout as it scrolls down, then hides it and shows a collapsed
 * layout in its place. The header comes back on scrolling to the top or tapping the collapsed
 * layout. SetCollapseParameters must run before the view scrolls, since OnScrollChanged reads the
 * layouts it stores. The hiding threshold is a percentage of the header height. Every scroll step
 * counts, with no dead band, and ending a nested scroll collapses the header unconditionally.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Sport.AppAndroid.Core.Controls {
	public class ScrollViewWithCollapsableContent : ScrollView {
		ViewGroup _collapseFilterLayout;
		bool _goToTopWhenExpand;
		bool _expandWhenScrollTopOfTheList;
		ViewGroup _layoutToHide;
		double _divider;
		int _yScrolledToReach;
		int _percentScrollToReach;
		float _scrollPositionY;
		float _oldScrollPositionY;
		int _layoutToHideHeight;
		float _opacityPrecision = 0.2f;
		float _currentOpacity = 1f;

		public void SetCollapseParameters(
			ViewGroup layoutToHide,
			ViewGroup collapsedLayout,
			ViewGroup layoutToManuallyCollapseOnClick = null,
			int percentOfHeightToReachBeforeHiding = 50,
			bool goToTopWhenExpand = false,
			bool expandWhenScrollTopOfTheList = true
		) {
			_collapseFilterLayout = collapsedLayout;
			_goToTopWhenExpand = goToTopWhenExpand;
			_expandWhenScrollTopOfTheList = expandWhenScrollTopOfTheList;
			_layoutToHide = layoutToHide;
			// Example: 50 gives a divider of 2.0, so a 300 px header gives a 150 px threshold. A
			// value of 0 gives an infinite divider, a threshold of 0, and then always 0 percent.
			_divider = 100.0 / percentOfHeightToReachBeforeHiding;
			collapsedLayout.Click -= OnCollapsedLayoutClick;
			collapsedLayout.Click += OnCollapsedLayoutClick;
			if (layoutToManuallyCollapseOnClick != null) {
				layoutToManuallyCollapseOnClick.Click -= OnLayoutToManuallyCollapseOnClick;
				layoutToManuallyCollapseOnClick.Click += OnLayoutToManuallyCollapseOnClick;
			}
		}

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt) {
			base.OnScrollChanged(l, t, oldl, oldt);
			InitValues();
			// Adds the change in top position on every change, so this value follows the real
			// scroll offset.
			_scrollPositionY += t - oldt;
			// Example: threshold 150 and position 120 give 100*120/150 = 80 percent.
			_percentScrollToReach = _yScrolledToReach == 0 ? 0 : 100 * (int)_scrollPositionY / _yScrolledToReach;
			// Any movement triggers a direction handler, and the old position is updated on every
			// call.
			if (_scrollPositionY > _oldScrollPositionY) {
				OnScrollBottom();
			} else if (_scrollPositionY < _oldScrollPositionY) {
				OnScrollTop();
			}
			_oldScrollPositionY = _scrollPositionY;

		}

		void InitValues(bool restoreValues = false) {
			if (restoreValues) {
				_percentScrollToReach = 0;
				_yScrolledToReach = 0;
			}

			if (_percentScrollToReach == 0)
				_layoutToHideHeight = _layoutToHide.Height;

			// Recomputed whenever it is zero, so a header measured at 0 px is measured again on
			// later scrolls.
			if (_yScrolledToReach == 0)
				_yScrolledToReach = (int)(_layoutToHideHeight / _divider);
		}

		void OnScrollTop() {
			if (_layoutToHide.Alpha != 1f) {
				_currentOpacity = 1;
				_layoutToHide.Alpha = _currentOpacity;
			}

			if (_expandWhenScrollTopOfTheList) {
				if (ComputeVerticalScrollOffset()<=0||
					_scrollPositionY <= 0f) {
					if (_layoutToHide.Visibility != ViewStates.Visible) {
						Expand();
					}
				}
			}
		}

		void OnScrollBottom() {
			// Example: 80 percent gives 1 + 0.2 - 0.8 = 0.4 alpha. Values from 120 percent up
			// clamp to 0.
			_currentOpacity = 1 + _opacityPrecision - _percentScrollToReach * 0.01f;
			if (_currentOpacity < 0f)
				_currentOpacity = 0f;
			_layoutToHide.Alpha = _currentOpacity;
			if (ShouldHideContent()) {
				Collapse();
			}
		}

		bool ShouldHideContent() {
			return _percentScrollToReach >= 100;
		}

		/// <summary>
		/// Collapses when a nested scroll stops, whatever the direction or percentage.
		/// </summary>
		public override void OnStopNestedScroll (Android.Views.View child) {
			base.OnStopNestedScroll (child);
			Collapse();
		}

		void OnCollapsedLayoutClick(object sender, EventArgs eventArgs) {
			// ScrollTo makes OnScrollChanged run, and its delta moves the tracked position back as
			// well.
			if (_goToTopWhenExpand)
				ScrollTo(0, 0);
			// Clearing the threshold makes the expanded header's height be measured again.
			InitValues(true);
			Expand();
		}

		void Collapse() {
			// Visibility is changed only if the layouts are not already in the collapsed state.
			if (_layoutToHide.Visibility != ViewStates.Gone || _collapseFilterLayout.Visibility != ViewStates.Visible) {
				_layoutToHide.Visibility = ViewStates.Gone;
				_collapseFilterLayout.Visibility = ViewStates.Visible;
			}
		}

		void Expand() {
			_layoutToHide.Alpha = 1f;
			_layoutToHide.Visibility = ViewStates.Visible;
			_collapseFilterLayout.Visibility = ViewStates.Gone;
		}

		void OnLayoutToManuallyCollapseOnClick(object sender, EventArgs eventArgs) {
			Collapse();
		}

		protected ScrollViewWithCollapsableContent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		public ScrollViewWithCollapsableContent(Context context) : base(context) {
		}

		public ScrollViewWithCollapsableContent(Context context, IAttributeSet attrs) : base(context, attrs) {
		}

		public ScrollViewWithCollapsableContent(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
		}

		public ScrollViewWithCollapsableContent(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
		}

		enum ScrollDirection {
			None,
			Bottom,
			Top
		}
	}
}
