// Part of the Android host stand-in: Android.Views - the view tree (View, ViewGroup), the layout inflater, the
// window, input events and the input method manager. Views hold their state and raise their events; nothing is
// measured or drawn. LayoutInflater builds view trees from Resources/layout/NAME.xml: an element names
// Android.Widget.X, Android.Views.X, Android.Webkit.X or a fully qualified class (case-insensitive namespace),
// constructed with (Context, IAttributeSet); a LayoutInflater.IFactory set on the inflater is asked first, which
// is where a binding layer creates and binds its views. A <fragment class="..." android:id="..."/> becomes a frame
// with that id, holding the fragment that the activity's fragment manager creates there during the inflation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119 }

    public enum LayerType { None = 0, Software = 1, Hardware = 2 }
    public enum FocusSearchDirection { Forward = 2 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum SoftInput { StateUnspecified = 0, StateAlwaysHidden = 3, AdjustResize = 16 }
    [Flags] public enum WindowManagerFlags { Fullscreen = 1024 }

    public interface IViewParent : IJavaObject { }

    public class MotionEvent : Java.Lang.Object
    {
        float _x, _y;
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent { Action = action, _x = x, _y = y };
        public MotionEventActions Action { get; private set; }
        public float GetX() => _x;
        public float GetY() => _y;
    }

    public enum Keycode { Back = 4 }
    public enum KeyEventActions { Down = 0, Up = 1 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        /// <summary>
        /// The theme resource is ignored here; Android applies it to the wrapper's theme.
        /// </summary>
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class View : Java.Lang.Object, IViewParent
    {
        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
        public class LayoutChangeEventArgs : EventArgs
        {
            public int Left { get; set; }
            public int Top { get; set; }
            public int Right { get; set; }
            public int Bottom { get; set; }
            public int OldLeft { get; set; }
            public int OldTop { get; set; }
            public int OldRight { get; set; }
            public int OldBottom { get; set; }
        }

        ViewStates _visibility;
        bool _focused, _attached;
        IOnClickListener _onClick;
        IOnTouchListener _onTouch;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            Attributes = attrs;
            if (attrs == null) return;
            // Only the attributes below are read; padding, alpha and the other android: attributes
            // that Android's View reads, as well as defStyleAttr and defStyleRes, are ignored
            // here, so Padding stays 0 until SetPadding is called.
            var id = Attr(attrs, "id");
            if (id != null) Id = Resources.IdOf(id);
            var v = Attr(attrs, "visibility");
            if (v != null) _visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (Attr(attrs, "enabled") == "false") Enabled = false;
            if (Attr(attrs, "clickable") == "true") Clickable = true;
            if (Attr(attrs, "focusable") == "true") Focusable = true;
            ContentDescription = Attr(attrs, "contentDescription");
            var tag = Attr(attrs, "tag");
            if (tag != null) Tag = tag;
            var background = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "background");
            if (background != null && Resources.IdOf(background) is int bg && bg != 0) Background = Resources.GetDrawable(bg);
            else if (background != null && background.StartsWith("#")) Background = new ColorDrawable(new Color(Resources.ParseColor(background)));
        }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>An android: attribute of a layout element, references resolved.</summary>
        internal static string Attr(IAttributeSet attrs, string name)
        {
            var v = attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, name);
            return v == null ? null : Resources.Instance.Resolve(v);
        }

        public Context Context { get; }
        /// <summary>The layout attributes this view was inflated with (null when made in code).</summary>
        public IAttributeSet Attributes { get; }
        public Resources Resources => Resources.Instance;
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get => _visibility; set => _visibility = value; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public virtual bool Selected { get; set; }
        public float Alpha { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Rotation { get; set; }
        public float Elevation { get; set; }
        public float GetX() => Left + TranslationX;
        public float GetY() => Top + TranslationY;
        public void SetX(float x) => TranslationX = x - Left;
        public void SetY(float y) => TranslationY = y - Top;
        public string ContentDescription { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView { get { var v = this; while (v.Parent is View p) v = p; return v; } }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public int ScrollBarFadeDuration { get; set; }
        public int ScrollBarDefaultDelayBeforeFade { get; set; }
        public ViewOverlay Overlay => _overlay ?? (_overlay = new ViewOverlay());
        ViewOverlay _overlay;
        public Drawable Background { get; set; }
        public bool IsAttachedToWindow => _attached;
        public IBinder WindowToken => _attached ? new Android.OS.Binder() : null;
        public bool HasFocus => _focused || (this is ViewGroup g && g.Children.Any(c => c.HasFocus));

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;
        public bool FocusableInTouchMode { get; set; }
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public void SetOnClickListener(IOnClickListener l) { _onClick = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => _onTouch = l;
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public void SetLayerType(LayerType layerType, Paint paint) { }

        /// <summary>A tap on the view: its Click handlers and click listener run (none when it is disabled).</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick runs the click listener whatever the enabled state; there,
            // only touch handling skips disabled views.
            if (!Enabled) return false;
            var handled = Click != null || _onClick != null;
            Click?.Invoke(this, EventArgs.Empty);
            _onClick?.OnClick(this);
            return handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            // The listener runs on a disabled view too, and no ViewGroup forwards touches to its
            // children; Android skips the listener when the view is disabled, and a ViewGroup
            // passes touches to the child under the point.
            if (_onTouch != null && _onTouch.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>A key for the focused view: true when its KeyPress handler takes it.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress == null) return false;
            var args = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress(this, args);
            return args.Handled;
        }

        public bool RequestFocus()
        {
            // Focus is always taken here and true returned; Android returns false without focusing
            // when the view is not focusable, not visible or not enabled.
            if (_focused) return true;
            (RootView.FindFocus())?.ClearFocus();
            _focused = true;
            OnFocusChanged(true, FocusSearchDirection.Forward, null);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }
        public void ClearFocus()
        {
            if (!_focused) return;
            _focused = false;
            OnFocusChanged(false, FocusSearchDirection.Forward, null);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }
        public View FindFocus() => _focused ? this : (this as ViewGroup)?.Children.Select(c => c.FindFocus()).FirstOrDefault(f => f != null);
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        public View FindViewById(int id) => id == -1 ? null : Find(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal View Find(Func<View, bool> match)
        {
            if (match(this)) return this;
            if (this is ViewGroup g) foreach (var c in g.Children) { var f = c.Find(match); if (f != null) return f; }
            return null;
        }

        public bool Post(Action action) { new Handler(Looper.MainLooper).Post(action); return true; }
        public bool Post(Java.Lang.IRunnable action) { new Handler(Looper.MainLooper).Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { new Handler(Looper.MainLooper).PostDelayed(action, delayMillis); return true; }

        /// <summary>
        /// Android moves the child to the end without detaching it; here the remove and add run
        /// OnDetachedFromWindow and then OnAttachedToWindow on an attached view and its subtree.
        /// </summary>
        public void BringToFront() { if (Parent is ViewGroup g) { g.RemoveView(this); g.AddView(this); } }
        /// <summary>
        /// OnScrollChanged runs even when the position is unchanged, unlike Android, which does
        /// nothing for the same x and y.
        /// </summary>
        public void ScrollTo(int x, int y) { var oldX = ScrollX; var oldY = ScrollY; ScrollX = x; ScrollY = y; OnScrollChanged(x, y, oldX, oldY); }
        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
        public virtual bool CanScrollVertically(int direction) => false;
        protected virtual int ComputeVerticalScrollOffset() => ScrollY;
        /// <summary>
        /// Only the view's own position in its parent is given; Android adds the offsets of the
        /// parents, their scroll and the window's place on screen.
        /// </summary>
        public void GetLocationOnScreen(int[] location) { location[0] = (int)GetX(); location[1] = (int)GetY(); }
        /// <summary>
        /// The rect is the view's bounds in its parent, unclipped, and the parents' visibility is
        /// not checked; Android gives the visible part in root coordinates, clipped by each
        /// ancestor.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r) { r.Set(Left, Top, Right, Bottom); return Visibility == ViewStates.Visible && _attached; }

        /// <summary>
        /// The top two mode bits are masked off and the size is used as is, so 0x40000000 | 300
        /// measures 300 in any mode; Android's default gives the suggested minimum size for an
        /// UNSPECIFIED spec.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(widthMeasureSpec & 0x3FFFFFFF, heightMeasureSpec & 0x3FFFFFFF);
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }

        /// <summary>Places the view (the device may lay views out); raises LayoutChange when the bounds change.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            var e = new LayoutChangeEventArgs { Left = l, Top = t, Right = r, Bottom = b, OldLeft = Left, OldTop = Top, OldRight = Right, OldBottom = Bottom };
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l; Top = t; Right = r; Bottom = b;
            // OnSizeChanged also runs here when only the position changes: a move from
            // (0,0,100,50) to (10,0,110,50) reports 100x50 as both new and old size, where Android
            // calls it only when width or height change.
            if (changed) OnSizeChanged(r - l, b - t, e.OldRight - e.OldLeft, e.OldBottom - e.OldTop);
            OnLayout(changed, l, t, r, b);
            if (changed) LayoutChange?.Invoke(this, e);
        }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnDraw(Canvas canvas) { }
        /// <summary>Draws the view's own content (the device draws each view on screen).</summary>
        public void Draw(Canvas canvas) => OnDraw(canvas);
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }

        internal void DispatchAttached(bool attached)
        {
            if (_attached == attached) return;
            _attached = attached;
            if (attached) OnAttachedToWindow(); else OnDetachedFromWindow();
            if (this is ViewGroup g) foreach (var c in g.Children.ToList()) c.DispatchAttached(attached);
        }

        /// <summary>Nothing moves: the view keeps its state.</summary>
        public void StartAnimation(Android.Views.Animations.Animation animation) { }
    }

    /// <summary>Drawables drawn over a view.</summary>
    public class ViewOverlay : Java.Lang.Object
    {
        readonly List<Drawable> _drawables = new List<Drawable>();
        public IReadOnlyList<Drawable> Drawables => _drawables;
        public void Add(Drawable drawable) => _drawables.Add(drawable);
        public void Clear() => _drawables.Clear();
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal IReadOnlyList<View> Children => _children;
        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params ?? child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            child.Parent = this;
            // An index past the end appends the child here; Android throws
            // IndexOutOfBoundsException for it.
            if (index < 0 || index > _children.Count) _children.Add(child); else _children.Insert(index, child);
            if (IsAttachedToWindow) child.DispatchAttached(true);
        }

        public virtual void RemoveView(View view) { var i = _children.IndexOf(view); if (i >= 0) RemoveViewAt(i); }
        public virtual void RemoveViewAt(int index)
        {
            var child = _children[index];
            _children.RemoveAt(index);
            // A removed child that has focus keeps it here; Android clears the focus of a removed
            // view.
            child.Parent = null;
            child.DispatchAttached(false);
        }
        public virtual void RemoveAllViews() { while (_children.Count > 0) RemoveViewAt(_children.Count - 1); }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        public virtual void OnStopNestedScroll(View target) { }
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public LayoutParams(Context c, IAttributeSet attrs) { Width = Size(Attr(attrs, "layout_width")); Height = Size(Attr(attrs, "layout_height")); }
            public int Width { get; set; }
            public int Height { get; set; }
            /// <summary>
            /// A missing layout_width or layout_height gives WrapContent here; Android throws an
            /// exception asking for the attribute.
            /// </summary>
            internal static int Size(string v) => v == null || v == "wrap_content" ? WrapContent : v == "match_parent" || v == "fill_parent" ? MatchParent : (int)Resources.Instance.ParseDimension(v);
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var m = Attr(attrs, "layout_margin");
                LeftMargin = RightMargin = TopMargin = BottomMargin = m == null ? 0 : Size(m);
                if (Attr(attrs, "layout_marginLeft") is string l) LeftMargin = Size(l);
                if (Attr(attrs, "layout_marginTop") is string t) TopMargin = Size(t);
                if (Attr(attrs, "layout_marginRight") is string r) RightMargin = Size(r);
                if (Attr(attrs, "layout_marginBottom") is string b) BottomMargin = Size(b);
            }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public interface IFactory : IJavaObject { View OnCreateView(string name, Context context, IAttributeSet attrs); }

        static readonly ConditionalWeakTable<Context, LayoutInflater> PerContext = new ConditionalWeakTable<Context, LayoutInflater>();
        static readonly string[] Prefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

        protected LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }
        public IFactory Factory { get; set; }

        public static LayoutInflater From(Context context) => context == null ? new LayoutInflater(null) : PerContext.GetValue(context, c => new LayoutInflater(c));
        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext) { Factory = Factory };

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = Resources.Instance.GetLayout(resource);
            if (xml.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(xml, root);
                return root;
            }
            var attrs = new XmlAttributeSet(xml);
            var view = CreateViewFromTag(xml, attrs);
            var lp = root?.GenerateLayoutParams(attrs);
            if (lp != null && !attachToRoot) view.LayoutParameters = lp;
            if (view is ViewGroup g) InflateChildren(xml, g);
            view.FinishInflate();
            if (root != null && attachToRoot) { root.AddView(view, lp); return root; }
            return view;
        }

        void InflateChildren(XElement xml, ViewGroup parent)
        {
            foreach (var e in xml.Elements())
            {
                var name = e.Name.LocalName;
                // A requestFocus element is skipped here, while Android gives its parent the
                // focus.
                if (name == "requestFocus") continue;
                if (name == "include")
                {
                    var id = Resources.IdOf((string)e.Attribute("layout"));
                    var before = parent.ChildCount;
                    Inflate(id, parent, true);
                    // Only the include's id is applied, and only when exactly one view was added;
                    // Android also applies the include's layout_width, layout_height and
                    // visibility to the included view.
                    var includeId = new XmlAttributeSet(e).GetAttributeValue(XmlAttributeSet.AndroidNamespace, "id");
                    if (includeId != null && parent.ChildCount == before + 1) parent.GetChildAt(before).Id = Resources.IdOf(includeId);
                    continue;
                }
                if (name == "fragment")
                {
                    InflateFragment(e, parent);
                    continue;
                }
                var attrs = new XmlAttributeSet(e);
                var view = CreateViewFromTag(e, attrs);
                var lp = parent.GenerateLayoutParams(attrs);
                if (view is ViewGroup g) InflateChildren(e, g);
                view.FinishInflate();
                parent.AddView(view, lp);
            }
        }

        void InflateFragment(XElement e, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(e);
            // Android puts the fragment's own view into the tree with the element's id, with no
            // frame around it.
            var frame = new Android.Widget.FrameLayout(Context, attrs);
            parent.AddView(frame, parent.GenerateLayoutParams(attrs));
            var className = (string)e.Attribute("class") ?? attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "name");
            var activity = Context as Android.App.Activity ?? throw new InflateException("<fragment> needs an activity to inflate " + className);
            activity.FragmentManager.AddLayoutFragment(Android.App.Fragment.Instantiate(activity, className), frame, attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "tag"));
        }

        View CreateViewFromTag(XElement e, XmlAttributeSet attrs)
        {
            var name = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            var view = Factory?.OnCreateView(name, Context, attrs) ?? CreateView(name, Context, attrs);
            return view ?? throw new InflateException("Binary XML file: Error inflating class " + name);
        }

        /// <summary>Creates the view an element names, with its (Context, IAttributeSet) or (Context) constructor.</summary>
        public static View CreateView(string name, Context context, IAttributeSet attrs)
        {
            var type = FindViewType(name) ?? throw new InflateException("Binary XML file: Error inflating class " + name + ": no such view class");
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                // The (Context) constructor is a fallback of this stub; Android's inflater needs
                // the (Context, AttributeSet) constructor and throws without it.
                return ctor != null ? (View)ctor.Invoke(new object[] { context, attrs }) : (View)Activator.CreateInstance(type, context);
            }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        public static Type FindViewType(string name) =>
            (name.Contains('.') ? new[] { name } : Prefixes.Select(p => p + name)).Select(n => Java.Lang.Class.Find(n, typeof(View))).FirstOrDefault(t => t != null);
    }

    /// <summary>A window's content: a frame (id Android.Resource.Id.Content) that holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        readonly Context _context;
        FrameLayoutRoot _decor;

        sealed class FrameLayoutRoot : ViewGroup
        {
            public FrameLayoutRoot(Context c) : base(c) { Id = Android.Resource.Id.Content; DispatchAttached(true); }
        }

        public Window(Context context) { _context = context; }
        public Context Context => _context;
        public View DecorView => _decor ?? (_decor = new FrameLayoutRoot(_context));
        public LayoutInflater LayoutInflater => LayoutInflater.From(_context);
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public View CurrentFocus => DecorView.FindFocus();
        public SoftInput SoftInputMode => Attributes.SoftInputMode;

        public void SetContentView(int layoutResID) { var root = (ViewGroup)DecorView; root.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, root, true); }
        public void SetContentView(View view) { var root = (ViewGroup)DecorView; root.RemoveAllViews(); root.AddView(view, new ViewGroup.LayoutParams(-1, -1)); }
        public View FindViewById(int id) => DecorView.FindViewById(id);
        /// <summary>
        /// Always true here; Android returns whether the feature is supported and throws once
        /// content has been added.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;
        public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int WindowAnimations { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public SoftInput SoftInputMode { get; set; }
    }

    public interface IWindowManager : IJavaObject { Display DefaultDisplay { get; } }

    sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManagerImpl Instance = new WindowManagerImpl();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        DisplayMetrics M => Resources.Instance.DisplayMetrics;
        public int Width => M.WidthPixels;
        public int Height => M.HeightPixels;
        public void GetSize(Point outSize) { outSize.X = M.WidthPixels; outSize.Y = M.HeightPixels; }
    }

    /// <summary>A placeholder that inflates its layout in its place when asked.</summary>
    public sealed class ViewStub : View
    {
        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutResource = Resources.IdOf(Attr(attrs, "layout") ?? attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout"));
            InflatedId = Resources.IdOf(attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "inflatedId"));
            Visibility = ViewStates.Gone;
        }
        WeakReference<View> _inflated;
        public int LayoutResource { get; set; }
        public int InflatedId { get; set; }
        /// <summary>The inflater Inflate uses; by default the one of the stub's context.</summary>
        public LayoutInflater LayoutInflater { get; set; }
        /// <summary>Once inflated, the stub passes its visibility on to the inflated view.</summary>
        public override ViewStates Visibility
        {
            get => base.Visibility;
            // Setting Visible or Invisible before inflation does not inflate here, unlike
            // Android's ViewStub, which inflates itself then.
            set { base.Visibility = value; if (_inflated != null && _inflated.TryGetTarget(out var view)) view.Visibility = value; }
        }
        public View Inflate()
        {
            var parent = Parent as ViewGroup ?? throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            var index = parent.IndexOfChild(this);
            parent.RemoveView(this);
            var view = (LayoutInflater ?? LayoutInflater.From(Context)).Inflate(LayoutResource, parent, false);
            if (InflatedId != 0) view.Id = InflatedId;
            parent.AddView(view, index, LayoutParameters);
            _inflated = new WeakReference<View>(view);
            return view;
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }

    /// <summary>Tracks whether the soft keyboard is shown.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();
        public bool IsAcceptingText { get; private set; }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { var was = IsAcceptingText; IsAcceptingText = false; return was; }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object { }

    public static class AnimationUtils
    {
        /// <summary>
        /// The id is ignored and an empty Animation returned; Android loads the resource and throws
        /// Resources.NotFoundException for an unknown id.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}

namespace Android.Animation
{
    public class PropertyValuesHolder : Java.Lang.Object
    {
        PropertyValuesHolder(string name, float[] values) { PropertyName = name; Values = values; }
        public string PropertyName { get; }
        internal float[] Values { get; }
        public static PropertyValuesHolder OfFloat(string propertyName, params float[] values) => new PropertyValuesHolder(propertyName, values);
    }

    /// <summary>Animates properties of a target: nothing moves; after the duration they take their end values.</summary>
    public class ObjectAnimator : Java.Lang.Object
    {
        Java.Lang.Object _target;
        PropertyValuesHolder[] _values;
        long _duration = 300;
        public event EventHandler AnimationEnd;
        public static ObjectAnimator OfPropertyValuesHolder(Java.Lang.Object target, params PropertyValuesHolder[] values) => new ObjectAnimator { _target = target, _values = values };
        public ObjectAnimator SetDuration(long duration) { _duration = duration; return this; }
        public void Start()
        {
            new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() =>
            {
                foreach (var v in _values)
                {
                    var name = char.ToUpperInvariant(v.PropertyName[0]) + v.PropertyName.Substring(1);
                    // A target with no such public property is skipped silently here; Android
                    // looks for a setter method, such as setAlpha for alpha, and logs when it is
                    // missing.
                    _target.GetType().GetProperty(name)?.SetValue(_target, v.Values[v.Values.Length - 1]);
                }
                AnimationEnd?.Invoke(this, EventArgs.Empty);
            }, _duration);
        }
    }
}
