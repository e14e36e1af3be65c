/*
 * A scroll listener that fades a header layout as a RecyclerView scrolls down, then hides it and
 * shows a collapsed layout in its place. The header comes back on scrolling to the top or tapping
 * the collapsed layout. It sums dy into its own position and turns that into a percentage of the
 * header height plus 10 px. It acts only when the position has moved more than 5 px since the last
 * action. A fling after a downward move collapses immediately.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;

namespace Sport.AppAndroid.Core.Controls {
	public class CollapseContentOnRecyclerViewScroll : RecyclerView.OnScrollListener {
		MvxRecyclerView _recyclerView;
		readonly ViewGroup _collapseFilterLayout;
		readonly bool _goToTopWhenExpand;
		readonly bool _expandWhenScrollTopOfTheList;
		readonly ViewGroup _layoutToHide;
		/// <summary>
		/// Threshold in pixels, set to header height + 10 whenever it is zero. Because Height is
		/// never negative it is at least 10, so the division in OnScrolled never divides by zero.
		/// </summary>
		int _yScrolledToReach;
		int _percentScrollToReach;
		float _scrollPositionY;
		float _oldScrollPositionY;
		int _layoutToHideHeight;
		bool _isCollapsed;
		float _opacityPrecision = 0.2f;
		float _currentOpacity = 1f;
		ScrollDirection _scrollDirection = ScrollDirection.None;

		public CollapseContentOnRecyclerViewScroll(
			ViewGroup layoutToHide,
			ViewGroup collapsedLayout,
			ViewGroup layoutToManuallyCollapseOnClick = null,
			bool goToTopWhenExpand = false,
			bool expandWhenScrollTopOfTheList = true) {

			_collapseFilterLayout = collapsedLayout;
			_goToTopWhenExpand = goToTopWhenExpand;
			_expandWhenScrollTopOfTheList = expandWhenScrollTopOfTheList;
			_layoutToHide = layoutToHide;
			// Removing before adding keeps one handler if the same layout is passed to several
			// instances.
			collapsedLayout.Click -= OnCollapsedLayoutClick;
			collapsedLayout.Click += OnCollapsedLayoutClick;


			if (layoutToManuallyCollapseOnClick != null) {
				layoutToManuallyCollapseOnClick.Click -= OnLayoutToManuallyCollapseOnClick;
				layoutToManuallyCollapseOnClick.Click += OnLayoutToManuallyCollapseOnClick;
			}
		}

		void OnLayoutToManuallyCollapseOnClick(object sender, EventArgs eventArgs) {
			Collapse();
		}

		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy) {
			InitValues();
			// The RecyclerView is kept from the first scroll event so OnScrollTop and the tap
			// handler can use it. It must be an MvxRecyclerView, or the cast throws.
			if (_recyclerView == null)
				_recyclerView = (MvxRecyclerView)recyclerView;
			_scrollPositionY += dy;
			// Integer division. Example: header 190 px gives threshold 200, and a position of 150
			// gives 100*150/200 = 75 percent.
			_percentScrollToReach = 100 * (int)_scrollPositionY / _yScrolledToReach;

			// Ignores moves above the top while expanded, and moves past 100 percent while already
			// collapsed.
			if (_scrollPositionY < 0 && !_isCollapsed || _percentScrollToReach > 100 && _isCollapsed)
				return;

			// 5 px dead band. The old position moves only when an action fires, so slow scrolls
			// add up until they pass 5 px.
			if (_scrollPositionY > _oldScrollPositionY + 5) {
				OnScrollBottom();
				_oldScrollPositionY = _scrollPositionY;
			} else if (_scrollPositionY < _oldScrollPositionY - 5) {
				OnScrollTop();
				_oldScrollPositionY = _scrollPositionY;
			}
		}

		void InitValues(bool restoreValues = false) {
			if (restoreValues) {
				_percentScrollToReach = 0;
				_yScrolledToReach = 0;
			}

			// The header height is re-read only while the percentage is 0. The threshold stays
			// fixed once nonzero until InitValues(true) clears it.
			if (_percentScrollToReach == 0)
				_layoutToHideHeight = _layoutToHide.Height;

			if (_yScrolledToReach == 0)
				_yScrolledToReach = _layoutToHideHeight + 10;
		}

		void OnScrollTop() {
			_scrollDirection = ScrollDirection.Top;
			// Scrolling up restores full opacity at once.
			if (_layoutToHide.Alpha != 1f) {
				_currentOpacity = 1;
				_layoutToHide.Alpha = _currentOpacity;
			}

			if (_expandWhenScrollTopOfTheList) {
				// Expands when either the list reports offset 0 or the tracked position is back at
				// or above 0.
				if (_recyclerView.ComputeVerticalScrollOffset() <= 0 ||
				    _scrollPositionY <= 0f) {
					if (_layoutToHide.Visibility != ViewStates.Visible) {
						Expand();
					}
				}
			}
		}

		void OnScrollBottom() {
			_scrollDirection = ScrollDirection.Bottom;
			// Example: 75 percent gives 1 + 0.2 - 0.75 = 0.45. At 100 percent the alpha is 0.2
			// just before collapsing, and 120 percent or more clamps to 0.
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

		public override void OnScrollStateChanged(RecyclerView recyclerView, int newState) {
			base.OnScrollStateChanged(recyclerView, newState);
			// State 2 is RecyclerView's settling state. A fling after a downward move collapses
			// whatever the percentage.
			if (newState == 2 && _scrollDirection == ScrollDirection.Bottom) {
				Collapse();
			}
		}

		void OnCollapsedLayoutClick(object sender, EventArgs eventArgs) {
			// Resets the tracked positions so percentages restart from the top, then scrolls to
			// item 0 on the UI thread.
			if (_goToTopWhenExpand && _recyclerView != null) {
				_scrollPositionY = 0f;
				_oldScrollPositionY = 0f;
				global::AppAndroid.Core.Helpers.UiHelper.RunOnUiThread(
					() => _recyclerView.GetLayoutManager().ScrollToPosition(0));
			}
			// Clearing the threshold makes the next scroll re-measure the expanded header.
			InitValues(true);
			Expand();
		}

		void Collapse() {
			// Visibility is touched only when not already collapsed. The flag is set either way.
			if (_layoutToHide.Visibility != ViewStates.Gone || _collapseFilterLayout.Visibility != ViewStates.Visible) {
				_layoutToHide.Visibility = ViewStates.Gone;
				_collapseFilterLayout.Visibility = ViewStates.Visible;
			}
			_isCollapsed = true;
		}

		void Expand() {
			_layoutToHide.Alpha = 1f;
			_layoutToHide.Visibility = ViewStates.Visible;
			_collapseFilterLayout.Visibility = ViewStates.Gone;
			_isCollapsed = false;
		}

		enum ScrollDirection {
			None,
			Bottom,
			Top
		}
	}
}
