/*
 * A scroll listener that collapses or expands a scoreboard web page by running JavaScript
 * broadcasts in it as a RecyclerView scrolls. It reads the real offset from
 * ComputeVerticalScrollOffset. It does nothing until IsCollapseExpandEnabled is set, which starts
 * false.
 */
using Android.Support.V7.Widget;
using Android.Webkit;

namespace Sport.AppAndroid.Core.Controls {
	public class ScoreboardCollapseOnScrollListener : RecyclerView.OnScrollListener {
		readonly BindableWebView _scoreboardWebView;
		int _yScrolledToReach;
		int _percentScrollToReach;
		int _scrollCurrentPositionY;
		int _oldScrollPositionY;
		int _layoutToHideHeight;
		bool _isCollapsed;
		public bool IsCollapseExpandEnabled { get; set; }

		public ScoreboardCollapseOnScrollListener(BindableWebView scoreboardWebView) {
			_scoreboardWebView = scoreboardWebView;
		}

		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy) {
			if (!IsCollapseExpandEnabled)
				return;

			InitValues();
			_scrollCurrentPositionY = recyclerView.ComputeVerticalScrollOffset();
			// Example: web view height 290 gives threshold 300, and offset 300 gives 100 percent,
			// which collapses. A zero threshold gives 0 percent instead of dividing.
			_percentScrollToReach = _yScrolledToReach > 0 ? 100 * _scrollCurrentPositionY / _yScrolledToReach : 0;

			if (_scrollCurrentPositionY < 0 && !_isCollapsed || _percentScrollToReach > 100 && _isCollapsed)
				return;

			if (_scrollCurrentPositionY > _oldScrollPositionY + 5) {
				OnScrollBottom();
				_oldScrollPositionY = _scrollCurrentPositionY;
			} else if (_scrollCurrentPositionY < _oldScrollPositionY - 5 || (dy != 0 && _scrollCurrentPositionY <= 0)) {
				OnScrollTop();
				_oldScrollPositionY = _scrollCurrentPositionY;
			}
		}

		void InitValues() {
			// The web view height is re-read only while the percentage is 0. The threshold stays
			// fixed once set.
			if (_percentScrollToReach == 0)
				_layoutToHideHeight = _scoreboardWebView.Height;

			if (_yScrolledToReach == 0)
				_yScrolledToReach = _layoutToHideHeight + 10;
		}

		void OnScrollTop() {
			if (!_isCollapsed)
				return;

			if (_scrollCurrentPositionY <= 0) {
				Expand();
			}
		}

		void OnScrollBottom() {
			if (_isCollapsed)
				return;

			if (_percentScrollToReach >= 100) {
				Collapse();
			}
		}



		void Collapse() {
			// _isCollapsed records the last broadcast, so each state change is sent to the page
			// only once.
			if (_isCollapsed || ! IsCollapseExpandEnabled)
				return;
			_scoreboardWebView.EvaluateJavascript("sportWebAppDriver.broadcast('collapse');", null);
			_isCollapsed = true;
		}

		void Expand() {
			if (!_isCollapsed || ! IsCollapseExpandEnabled)
				return;
			_scoreboardWebView.EvaluateJavascript("sportWebAppDriver.broadcast('expand');", null);
			_isCollapsed = false;
		}
	}
}
