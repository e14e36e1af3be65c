// Part of the Android host stand-in: the support libraries (Android.Support.V4.View/Content/Widget,
// Android.Support.V7.Widget.RecyclerView and LinearLayoutManager, Android.Support.V13.App) and Play Services'
// GcmReceiver and GoogleApiAvailability (the device has Play Services). RecyclerView builds one holder per adapter
// item and keeps them as its children; ViewPager instantiates the pages around the current one and tells its
// listeners when a page is selected.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => Android.Content.PM.PackageManager.Instance.CheckPermission(permission);
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611, End = 8388613;
    }

    public static class ViewCompat
    {
        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        internal event EventHandler Changed;
        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();
        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class ViewPager : ViewGroup
    {
        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        PagerAdapter _adapter;
        readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object>();
        readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener>();
        int _limit = 1;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public int CurrentItem { get; private set; }
        public int OffscreenPageLimit { get => _limit; set { _limit = Math.Max(1, value); Populate(); } }
        /// <summary>The view of the page shown now.</summary>
        public Android.Views.View CurrentPageView => _adapter != null && _items.TryGetValue(CurrentItem, out var o) ? Enumerable.Range(0, ChildCount).Select(GetChildAt).FirstOrDefault(v => _adapter.IsViewFromObject(v, o)) : null;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.Changed -= OnChanged;
                    _adapter.StartUpdate(this);
                    foreach (var p in _items.ToList()) _adapter.DestroyItem(this, p.Key, p.Value);
                    _adapter.FinishUpdate(this);
                    _items.Clear();
                }
                _adapter = value;
                CurrentItem = 0;
                if (value == null) return;
                value.Changed += OnChanged;
                Populate();
            }
        }

        void OnChanged(object sender, EventArgs e)
        {
            _adapter.StartUpdate(this);
            foreach (var p in _items.ToList())
            {
                var pos = _adapter.GetItemPosition(p.Value);
                if (pos == PagerAdapter.PositionNone || p.Key >= _adapter.Count) { _items.Remove(p.Key); _adapter.DestroyItem(this, p.Key, p.Value); }
            }
            _adapter.FinishUpdate(this);
            if (CurrentItem >= _adapter.Count) CurrentItem = Math.Max(0, _adapter.Count - 1);
            Populate();
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);
        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Remove(listener);
        /// <summary>
        /// The smoothScroll argument is ignored in this stub: the page changes at once, and
        /// listeners get one OnPageScrolled with zero offset and then OnPageSelected, with no
        /// OnPageScrollStateChanged. Android animates a smooth scroll and reports a series of
        /// scroll callbacks and state changes.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(item, _adapter.Count - 1));
            var changed = item != CurrentItem;
            CurrentItem = item;
            Populate();
            if (!changed) return;
            foreach (var l in _listeners.ToList()) { l.OnPageScrolled(item, 0, 0); l.OnPageSelected(item); }
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>Instantiates the pages within OffscreenPageLimit of the current one and destroys the others.</summary>
        void Populate()
        {
            if (_adapter == null) return;
            _adapter.StartUpdate(this);
            foreach (var p in _items.Where(p => Math.Abs(p.Key - CurrentItem) > _limit).ToList()) { _items.Remove(p.Key); _adapter.DestroyItem(this, p.Key, p.Value); }
            for (var i = Math.Max(0, CurrentItem - _limit); i <= Math.Min(_adapter.Count - 1, CurrentItem + _limit); i++)
                if (!_items.ContainsKey(i)) _items[i] = _adapter.InstantiateItem(this, i);
            if (_items.TryGetValue(CurrentItem, out var current)) _adapter.SetPrimaryItem(this, CurrentItem, current);
            _adapter.FinishUpdate(this);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0, LockModeLockedClosed = 1, LockModeLockedOpen = 2;
        readonly HashSet<int> _open = new HashSet<int>();
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler DrawerOpened;
        public event EventHandler DrawerClosed;
        public int DrawerLockMode { get; private set; }
        public void SetDrawerLockMode(int lockMode) => DrawerLockMode = lockMode;
        /// <summary>
        /// In this stub the body is empty, so the color has no effect. Android draws this scrim
        /// over the content while a drawer is open.
        /// </summary>
        public void SetScrimColor(int color) { }
        public bool IsDrawerOpen(int gravity) => _open.Contains(gravity);
        /// <summary>
        /// The drawer shows and DrawerOpened fires immediately in this stub. Android slides the
        /// drawer in and raises the opened callback only after the animation settles.
        /// </summary>
        public void OpenDrawer(int gravity) { if (_open.Add(gravity)) { ShowDrawers(); DrawerOpened?.Invoke(this, EventArgs.Empty); } }
        public void CloseDrawer(int gravity) { if (_open.Remove(gravity)) { ShowDrawers(); DrawerClosed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>A child laid out at the start (or end) edge is that side's drawer: out of sight while closed.</summary>
        public override void AddView(Android.Views.View child, int index, LayoutParams @params)
        {
            base.AddView(child, index, @params);
            ShowDrawers();
        }

        void ShowDrawers()
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                var gravity = child.Attributes?.GetAttributeValue(Android.Util.XmlAttributeSet.AndroidNamespace, "layout_gravity");
                var side = gravity == "start" || gravity == "left" ? Android.Support.V4.View.GravityCompat.Start : gravity == "end" || gravity == "right" ? Android.Support.V4.View.GravityCompat.End : 0;
                if (side != 0) child.Visibility = _open.Contains(side) ? ViewStates.Visible : ViewStates.Invisible;
            }
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
        /// <summary>Every item is laid out, so the first visible one is where the list is scrolled to.</summary>
        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? -1 : Math.Min(ScrolledTo, ItemCount - 1);
    }

    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2, NoPosition = -1;

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();
            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public abstract int ItemCount { get; }
            public bool HasStableIds { get; set; }
            public virtual long GetItemId(int position) => NoPosition;
            public virtual int GetItemViewType(int position) => 0;
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnViewRecycled(ViewHolder holder) { }
            public void NotifyDataSetChanged() { foreach (var v in Views.ToList()) v.Populate(); }
            public void NotifyItemChanged(int position) { foreach (var v in Views.ToList()) v.Rebind(position); }
            /// <summary>
            /// Inserts and removes rebuild and rebind every holder in this stub. Android binds only
            /// the affected items and animates the change.
            /// </summary>
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Android.Views.View ItemView { get; }
            public int AdapterPosition { get; internal set; } = NoPosition;
            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Owner;
            internal int ScrolledTo;
            public int ItemCount => Owner?.GetAdapter()?.ItemCount ?? 0;
            /// <summary>The items on screen: a screenful from the first visible one (all are laid out, not all are seen).</summary>
            public int ChildCount => Math.Max(0, Math.Min(Owner?.ChildCount ?? 0, ScrolledTo + Screenful) - ScrolledTo);
            const int Screenful = 10;
            public virtual void ScrollToPosition(int position) => ScrolledTo = position;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public interface IOnItemTouchListener : IJavaObject
        {
            bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e);
            void OnTouchEvent(RecyclerView rv, MotionEvent e);
            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
        }

        public class SimpleOnItemTouchListener : Java.Lang.Object, IOnItemTouchListener
        {
            public virtual bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e) => false;
            public virtual void OnTouchEvent(RecyclerView rv, MotionEvent e) { }
            public virtual void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        }

        /// <summary>
        /// Both methods do nothing in this stub, and Populate makes fresh holders on every change.
        /// Android keeps detached holders in this pool, sorted by view type, and reuses them up to
        /// the set maximum.
        /// </summary>
        public class RecycledViewPool : Java.Lang.Object
        {
            public void Clear() { }
            public void SetMaxRecycledViews(int viewType, int max) { }
        }

        Adapter _adapter;
        LayoutManager _layout;
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        readonly List<IOnItemTouchListener> _touchListeners = new List<IOnItemTouchListener>();
        readonly RecycledViewPool _pool = new RecycledViewPool();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool HasFixedSize { get; set; }
        public int ScrollState { get; private set; }
        public Adapter GetAdapter() => _adapter;
        public virtual void SetAdapter(Adapter adapter)
        {
            _adapter?.Views.Remove(this);
            _adapter = adapter;
            adapter?.Views.Add(this);
            Populate();
        }
        public LayoutManager GetLayoutManager() => _layout;
        public virtual void SetLayoutManager(LayoutManager layout) { if (_layout != null) _layout.Owner = null; _layout = layout; if (layout != null) layout.Owner = this; }
        public RecycledViewPool GetRecycledViewPool() => _pool;
        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);
        public void RemoveOnScrollListener(OnScrollListener listener) => _scrollListeners.Remove(listener);
        public void AddOnItemTouchListener(IOnItemTouchListener listener) => _touchListeners.Add(listener);
        public void RemoveOnItemTouchListener(IOnItemTouchListener listener) => _touchListeners.Remove(listener);
        /// <summary>
        /// In this stub the offset is always 0, whatever position was scrolled to. Android returns
        /// the current vertical scroll offset.
        /// </summary>
        public new virtual int ComputeVerticalScrollOffset() => 0;

        /// <summary>Scrolls to an item: the listeners see the scroll, the layout manager the first visible item.</summary>
        public virtual void ScrollToPosition(int position)
        {
            _layout?.ScrollToPosition(position);
            foreach (var l in _scrollListeners.ToList()) l.OnScrolled(this, 0, 0);
        }
        /// <summary>
        /// This stub moves to the item at once, inside one Settling-to-Idle pair of state changes.
        /// Android animates the scroll over several frames before going back to Idle.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
            SetScrollState(ScrollStateSettling);
            ScrollToPosition(position);
            SetScrollState(ScrollStateIdle);
        }

        /// <summary>The scroll state changed; called before the scroll listeners hear it.</summary>
        public virtual void OnScrollStateChanged(int state) { }

        void SetScrollState(int state)
        {
            ScrollState = state;
            OnScrollStateChanged(state);
            foreach (var l in _scrollListeners.ToList()) l.OnScrollStateChanged(this, state);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev) => _touchListeners.ToList().Any(l => l.OnInterceptTouchEvent(this, ev));

        /// <summary>Creates and binds a holder for every item (no recycling: every item is a child).</summary>
        internal void Populate()
        {
            foreach (var h in _holders) _adapter?.OnViewRecycled(h);
            _holders.Clear();
            RemoveAllViews();
            var count = _adapter?.ItemCount ?? 0;
            // As Android's, the position scrolled to stays within the new items (a cleared list is back at the top).
            if (_layout != null) _layout.ScrolledTo = Math.Max(0, Math.Min(_layout.ScrolledTo, count - 1));
            for (var i = 0; i < count; i++)
            {
                var type = _adapter.GetItemViewType(i);
                var holder = _adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.AdapterPosition = i;
                _adapter.OnBindViewHolder(holder, i);
                _holders.Add(holder);
                (holder.ItemView.Parent as ViewGroup)?.RemoveView(holder.ItemView);
                AddView(holder.ItemView);
            }
            // As Android's, the listeners hear of the new items after the layout that follows the change, not
            // during it.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => { foreach (var l in _scrollListeners.ToList()) l.OnScrolled(this, 0, 0); });
        }

        internal void Rebind(int position)
        {
            if (position < 0 || position >= _holders.Count) return;
            if (_adapter.GetItemViewType(position) != _holders[position].ItemViewType) { Populate(); return; }
            _adapter.OnBindViewHolder(_holders[position], position);
        }
    }
}

namespace Android.Support.V13.App
{
    /// <summary>A pager adapter whose pages are fragments, added to the pager's container and removed when out of range.</summary>
    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager _fm;
        FragmentTransaction _transaction;
        protected FragmentStatePagerAdapter(FragmentManager fm) { _fm = fm; }
        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var f = GetItem(position);
            if (f == null) return null;
            if (!f.IsAdded) (_transaction ?? (_transaction = _fm.BeginTransaction())).Add(container.Id, f);
            return f;
        }

        /// <summary>
        /// The fragment is removed without saving its state in this stub. Android's
        /// FragmentStatePagerAdapter saves the fragment's state before removing it and restores
        /// that state when the page is created again.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment f && f.IsAdded) (_transaction ?? (_transaction = _fm.BeginTransaction())).Remove(f);
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (_transaction == null) return;
            _transaction.CommitAllowingStateLoss();
            _transaction = null;
            _fm.ExecutePendingTransactions();
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }
}

namespace Android.Gms.Gcm
{
    /// <summary>Receives push messages from Google Cloud Messaging; none arrive here.</summary>
    public class GcmReceiver : Android.Content.BroadcastReceiver
    {
        public GcmReceiver() { }
        protected GcmReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override void OnReceive(Context context, Intent intent) { }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0, ServiceMissing = 1;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}
