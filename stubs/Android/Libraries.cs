// Part of the Android host stand-in: the Android-only libraries the app uses - AppsFlyer (tracking, written to
// the log), Google Tag Manager's data layer (pushes written to the log), ViewPagerIndicator's CirclePageIndicator, SwipeListView (rows swiped open show their back view) and
// PagerSlidingTabStrip (tabs for a ViewPager's pages; tapping a tab selects its page).
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Com.Appsflyer
{
    public class AppsFlyerLib : Java.Lang.Object
    {
        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();
        public string DevKey { get; private set; }
        public string CustomerUserId { get; private set; }
        public void StartTracking(Application application, string key)
        {
            DevKey = key;
            Log.Info("AppsFlyer", "tracking started");
        }
        public void SetCustomerUserId(string id) { CustomerUserId = id; }
        public void TrackEvent(Context context, string eventName, System.Collections.Generic.IDictionary<string, Java.Lang.Object> eventValues)
        {
            Log.Info("AppsFlyer", eventName + " " + string.Join(", ", (eventValues ?? new System.Collections.Generic.Dictionary<string, Java.Lang.Object>()).Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace Android.Gms.Tagmanager
{
    public class TagManager : Java.Lang.Object
    {
        static readonly TagManager Instance = new TagManager();
        public static TagManager GetInstance(Context context) => Instance;
        public DataLayer DataLayer { get; } = new DataLayer();
    }

    public class DataLayer : Java.Lang.Object
    {
        public static System.Collections.Generic.IDictionary<string, Java.Lang.Object> MapOf(params Java.Lang.Object[] keysAndValues)
        {
            var map = new System.Collections.Generic.Dictionary<string, Java.Lang.Object>();
            for (var i = 0; i + 1 < keysAndValues.Length; i += 2) map[keysAndValues[i].ToString()] = keysAndValues[i + 1];
            return map;
        }

        public void Push(System.Collections.Generic.IDictionary<string, Java.Lang.Object> update)
        {
            Log.Info("GoogleTagManager", string.Join(", ", update.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace DK.Ostebaronen.Droid.ViewPagerIndicator
{
    public class PageScrolledEventArgs : EventArgs
    {
        public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels) { Position = position; PositionOffset = positionOffset; PositionOffsetPixels = positionOffsetPixels; }
        public int Position { get; }
        public float PositionOffset { get; }
        public int PositionOffsetPixels { get; }
    }

    public interface IPageIndicator : ViewPager.IOnPageChangeListener
    {
        event EventHandler<PageScrolledEventArgs> PageScrolled;
        int CurrentItem { get; set; }
        void SetViewPager(ViewPager view);
        void NotifyDataSetChanged();
    }

    /// <summary>Dots for a ViewPager's pages; CurrentItem follows the selected page.</summary>
    public class CirclePageIndicator : View, IPageIndicator
    {
        ViewPager _pager;
        int _current;
        public CirclePageIndicator(Context context) : base(context) { }
        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CirclePageIndicator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageScrolledEventArgs> PageScrolled;
        public event EventHandler<ViewPager.PageSelectedEventArgs> PageSelected;
        public int CurrentItem { get => _current; set { _pager?.SetCurrentItem(value, true); _current = value; } }

        public void SetViewPager(ViewPager view)
        {
            if (_pager == view) return;
            _pager?.RemoveOnPageChangeListener(this);
            _pager = view ?? throw new Java.Lang.IllegalStateException("ViewPager does not have adapter instance.");
            view.AddOnPageChangeListener(this);
            _current = view.CurrentItem;
        }
        public void NotifyDataSetChanged() { }
        public void OnPageScrollStateChanged(int state) { }
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { _current = position; PageScrolled?.Invoke(this, new PageScrolledEventArgs(position, positionOffset, positionOffsetPixels)); }
        public void OnPageSelected(int position) { _current = position; PageSelected?.Invoke(this, new ViewPager.PageSelectedEventArgs(position)); }
    }
}

namespace FortySevenDeg.SwipeListView
{
    public class SwipeListViewClickedEventArgs : EventArgs
    {
        public SwipeListViewClickedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }

    public class SwipeListViewDismissedEventArgs : EventArgs
    {
        public SwipeListViewDismissedEventArgs(int[] reverseSortedPositions) { ReverseSortedPositions = reverseSortedPositions; }
        public int[] ReverseSortedPositions { get; }
    }

    /// <summary>
    /// A list whose rows have a front view and, under it, a back view (the ids its swipeFrontView and swipeBackView
    /// attributes name). A row swiped open (OpenAnimate, the device's "swipe ID N") shows its back view until it is
    /// closed; a tap on a row's front or back view is told to the list's handlers with the row's position.
    /// </summary>
    public class SwipeListView : ListView
    {
        readonly int _frontId, _backId;
        public SwipeListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _frontId = attrs?.GetAttributeResourceValue(null, "swipeFrontView", 0) ?? 0;
            _backId = attrs?.GetAttributeResourceValue(null, "swipeBackView", 0) ?? 0;
        }
        protected SwipeListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<SwipeListViewClickedEventArgs> FrontViewClicked;
        public event EventHandler<SwipeListViewClickedEventArgs> BackViewClicked;
        public event EventHandler<SwipeListViewDismissedEventArgs> Dismissed;

        protected override void OnItemViewAdded(View view, int position)
        {
            var front = _frontId == 0 ? null : view.FindViewById(_frontId);
            var back = _backId == 0 ? null : view.FindViewById(_backId);
            if (front != null) front.Click += (s, e) => FrontViewClicked?.Invoke(this, new SwipeListViewClickedEventArgs(position));
            if (back == null) return;
            back.Visibility = ViewStates.Gone;
            back.Click += (s, e) => BackViewClicked?.Invoke(this, new SwipeListViewClickedEventArgs(position));
        }

        public void OpenAnimate(int position) => ShowBack(position, true);
        public void CloseAnimate(int position) => ShowBack(position, false);

        void ShowBack(int position, bool shown)
        {
            var back = _backId == 0 ? null : GetChildAt(position)?.FindViewById(_backId);
            if (back != null) back.Visibility = shown ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}

namespace com.refractored
{
    public interface ICustomTabProvider { View GetCustomTabView(ViewGroup parent, int position); }

    /// <summary>One tab per page of a ViewPager (the adapter's custom tab view, else its page title).</summary>
    public class PagerSlidingTabStrip : HorizontalScrollView, ViewPager.IOnPageChangeListener
    {
        ViewPager _pager;
        readonly LinearLayout _tabs;

        public PagerSlidingTabStrip(Context context, IAttributeSet attrs) : base(context, attrs) { _tabs = new LinearLayout(context); AddView(_tabs); }
        protected PagerSlidingTabStrip(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool ShouldExpand { get; set; }
        public int IndicatorColor { get; set; }
        public int IndicatorHeight { get; set; }
        public int DividerColor { get; set; }
        public int CurrentPosition { get; private set; }

        public void SetViewPager(ViewPager pager)
        {
            _pager = pager;
            if (pager.Adapter == null) throw new Java.Lang.IllegalStateException("ViewPager does not have adapter instance.");
            pager.AddOnPageChangeListener(this);
            NotifyDataSetChanged();
        }

        public void NotifyDataSetChanged()
        {
            _tabs.RemoveAllViews();
            var adapter = _pager?.Adapter;
            for (var i = 0; i < (adapter?.Count ?? 0); i++)
            {
                var position = i;
                var tab = (adapter as ICustomTabProvider)?.GetCustomTabView(_tabs, i) ?? new TextView(Context) { Text = adapter.GetPageTitle(i) };
                tab.Clickable = true;
                tab.Click += (s, e) => _pager.SetCurrentItem(position, true);
                (tab.Parent as ViewGroup)?.RemoveView(tab);
                _tabs.AddView(tab);
            }
            Select(_pager?.CurrentItem ?? 0);
        }

        void Select(int position)
        {
            CurrentPosition = position;
            for (var i = 0; i < _tabs.ChildCount; i++) _tabs.GetChildAt(i).Selected = i == position;
        }

        public void OnPageScrollStateChanged(int state) { }
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) => CurrentPosition = position;
        public void OnPageSelected(int position) => Select(position);
    }
}
