// Part of the Android host stand-in: Android.Widget - text views and edit texts (text, hint, watchers and editor
// actions), buttons and compound buttons, images, progress and seek bars, the layouts, scroll views, list views
// that build one child per adapter item (so items can be found and tapped), adapters, popups and toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class TextView : View
    {
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        /// <summary>The text as an editable: changes to it set the view's text.</summary>
        sealed class Editable : SpannableString, IEditable
        {
            readonly TextView _owner;
            public Editable(TextView owner) : base(owner._text) { _owner = owner; }
            public override string ToString() => _owner.Text;
            public IEditable Append(ICharSequence text) { _owner.Text += text; return this; }
            public IEditable Replace(int st, int en, ICharSequence text) { var s = _owner.Text; _owner.Text = s.Substring(0, st) + text + s.Substring(en); return this; }
            public void Clear() => _owner.Text = "";
        }

        ICharSequence _text = new Java.Lang.String("");

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var text = Attr(attrs, "text");
            if (text != null) _text = new Java.Lang.String(text);
            Hint = Attr(attrs, "hint");
            // Any inputType containing "Password", numberPassword too, gives only
            // TextVariationPassword, and no other inputType is read. Android sets the class and
            // variation that each value names.
            if (Attr(attrs, "inputType")?.Contains("Password") == true) InputType = InputTypes.TextVariationPassword;
        }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text { get => _text.ToString(); set => TextFormatted = new Java.Lang.String(value ?? ""); }
        /// <summary>
        /// Every TextView gives a new Editable on each read. Android gives null when the text is
        /// not editable, and otherwise the same Editable each time.
        /// </summary>
        public IEditable EditableText => new Editable(this);
        public int Length() => Text.Length;
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }
        public InputTypes InputType { get; set; }
        public ImeAction ImeOptions { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }
        public int SelectionEnd { get; private set; }
        public int MinWidth { get; set; }
        public Color CurrentTextColor { get; private set; } = Color.Black;

        /// <summary>
        /// There is no BeforeTextChanged event here, so watchers learn of a change only after it is
        /// made.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>Setting the text raises TextChanged and AfterTextChanged, as typing does.</summary>
        public ICharSequence TextFormatted
        {
            get => _text;
            set
            {
                var old = _text.ToString();
                _text = value ?? new Java.Lang.String("");
                var now = _text.ToString();
                SelectionEnd = now.Length;
                OnTextChanged(_text, 0, old.Length, now.Length);
                TextChanged?.Invoke(this, new TextChangedEventArgs(now, 0, old.Length, now.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(EditableText));
            }
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
        public virtual bool OnPreDraw() => true;

        /// <summary>The IME action key (e.g. Done) pressed in this field: EditorAction handlers, else OnEditorAction.</summary>
        public void PerformEditorAction(ImeAction action)
        {
            var e = new EditorActionEventArgs(true, action, null);
            if (EditorAction != null) { EditorAction(this, e); if (e.Handled) return; }
            OnEditorAction(action);
        }
        public virtual void OnEditorAction(ImeAction actionCode) { }

        public void SetTextColor(Color color) => CurrentTextColor = color;
        public void SetRawInputType(InputTypes type) => InputType = type;
        /// <summary>
        /// Empty: text color and size stay as they were, where Android applies the style's
        /// attributes.
        /// </summary>
        public void SetTextAppearance(Context context, int resId) { }
        public void SetSelection(int index) => SelectionEnd = System.Math.Min(index, Text.Length);

        /// <summary>The text as shown: through the transformation method, or as dots for a password.</summary>
        public string DisplayedText => (InputType & InputTypes.TextVariationPassword) == InputTypes.TextVariationPassword
            ? new string('\u2022', Text.Length) : TransformationMethod?.GetTransformationFormatted(_text, this)?.ToString() ?? Text;
    }

    /// <summary>An editable text field; it has a default background, as the platform's has.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Init(); }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        void Init() { Focusable = true; Background = Background ?? new Drawable(); }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
        bool _checked;
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { _checked = Attr(attrs, "checked") == "true"; }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public virtual bool Checked
        {
            get => _checked;
            set { if (_checked == value) return; _checked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public virtual void Toggle() => Checked = !Checked;
        /// <summary>
        /// A disabled button neither toggles nor runs its Click handlers, and returns false. An
        /// enabled one returns true even with no handler. Android's CompoundButton toggles and
        /// calls its listener whatever Enabled is, and returns whether a listener ran.
        /// </summary>
        public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string _name;
            ScaleType(string name) { _name = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER"), CenterCrop = new ScaleType("CENTER_CROP"), CenterInside = new ScaleType("CENTER_INSIDE"),
                FitCenter = new ScaleType("FIT_CENTER"), FitEnd = new ScaleType("FIT_END"), FitStart = new ScaleType("FIT_START"), FitXy = new ScaleType("FIT_XY"), Matrix = new ScaleType("MATRIX");
            public override string ToString() => _name;
        }

        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var src = attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "src");
            if (src != null) ImageResourceId = Content.Res.Resources.IdOf(src);
        }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The drawable resource shown, or 0 when the image came from a bitmap or drawable.</summary>
        public int ImageResourceId { get; private set; }
        public Drawable Drawable { get; private set; }
        /// <summary>
        /// Empty, like the next three: scale type, view bounds and maximum sizes are neither stored
        /// nor applied, where Android keeps and applies them.
        /// </summary>
        public void SetScaleType(ScaleType scaleType) { }
        public void SetAdjustViewBounds(bool adjustViewBounds) { }
        public virtual void SetMaxHeight(int maxHeight) { }
        public virtual void SetMaxWidth(int maxWidth) { }
        public virtual void SetImageResource(int resId) { ImageResourceId = resId; Drawable = resId == 0 ? null : Resources.GetDrawable(resId); }
        public virtual void SetImageBitmap(Bitmap bm) { ImageResourceId = 0; Drawable = bm == null ? null : new BitmapDrawable(Resources, bm); }
        public virtual void SetImageDrawable(Drawable drawable) { ImageResourceId = 0; Drawable = drawable; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        int _progress;
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (int.TryParse(Attr(attrs, "max"), out var max)) Max = max;
            if (int.TryParse(Attr(attrs, "progress"), out var p)) _progress = p;
        }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Setting Max does not pull an existing progress down to it, as Android's ProgressBar
        /// does. For example, Progress 80 followed by Max = 50 still reads 80 here.
        /// </summary>
        public int Max { get; set; } = 100;
        public virtual int Progress { get => _progress; set => SetProgress(value, false); }
        internal virtual void SetProgress(int value, bool fromUser) => _progress = System.Math.Max(0, System.Math.Min(Max, value));
    }

    public class SeekBar : ProgressBar
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
        /// <summary>
        /// There is no StartTrackingTouch event. Drag raises only ProgressChanged, and only when
        /// the value changes, then StopTrackingTouch.
        /// </summary>
        public class StopTrackingTouchEventArgs : EventArgs { public SeekBar SeekBar { get; set; } }

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Drawable Thumb { get; set; } = new Drawable();
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        internal override void SetProgress(int value, bool fromUser)
        {
            var old = Progress;
            base.SetProgress(value, fromUser);
            if (old != Progress) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        /// <summary>The user drags the thumb to a value.</summary>
        public void Drag(int progress)
        {
            SetProgress(progress, true);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs { SeekBar = this });
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (Attr(attrs, "orientation") == "vertical") Orientation = Orientation.Vertical;
        }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { float.TryParse(Attr(attrs, "layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var w); Weight = w; }
            public float Weight { get; set; }
        }
    }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            public void AddRule(LayoutRules verb) => _rules[verb] = -1;
            public void AddRule(LayoutRules verb, int anchor) => _rules[verb] = anchor;
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Jumps at once, with no animation.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        bool AreAllItemsEnabled();
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetChildId(int groupPosition, int childPosition);
        int GetChildrenCount(int groupPosition);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        long GetCombinedChildId(long groupId, long childId);
        long GetCombinedGroupId(long groupId);
        Java.Lang.Object GetGroup(int groupPosition);
        long GetGroupId(int groupPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void OnGroupCollapsed(int groupPosition);
        void OnGroupExpanded(int groupPosition);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> _observers = new List<DataSetObserver>();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public virtual int GetItemViewType(int position) => 0;
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public void RegisterDataSetObserver(DataSetObserver observer) => _observers.Add(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => _observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in _observers.ToList()) o.OnChanged(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context _context; readonly List<T> _items;
        /// <summary>
        /// textViewResourceId is ignored, and objects is copied, so later changes to the caller's
        /// list never show. Android's ArrayAdapter keeps that list itself and inflates the given
        /// layout for each row.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { _context = context; _items = objects.ToList(); }
        public override int Count => _items.Count;
        public override T this[int position] => _items[position];
        public override long GetItemId(int position) => position;
        /// <summary>
        /// convertView is ignored, and each call makes a new plain TextView with the id Text1.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) =>
            new TextView(_context) { Id = Android.Resource.Id.Text1, Text = _items[position]?.ToString() };
    }

    /// <summary>Wraps a list adapter with the list's header and footer views around its rows.</summary>
    public class HeaderViewListAdapter : Java.Lang.Object, IListAdapter
    {
        readonly IList<View> _headers, _footers;
        public HeaderViewListAdapter(IList<View> headerViewInfos, IList<View> footerViewInfos, IListAdapter adapter) { _headers = headerViewInfos; _footers = footerViewInfos; WrappedAdapter = adapter; }
        public IListAdapter WrappedAdapter { get; }
        int Inner => WrappedAdapter?.Count ?? 0;
        public int Count => _headers.Count + Inner + _footers.Count;
        public bool HasStableIds => WrappedAdapter?.HasStableIds == true;
        public bool IsEmpty => Inner == 0;
        public int ViewTypeCount => (WrappedAdapter?.ViewTypeCount ?? 0) + 1;
        public Java.Lang.Object GetItem(int position) { var p = position - _headers.Count; return p >= 0 && p < Inner ? WrappedAdapter.GetItem(p) : null; }
        public long GetItemId(int position) { var p = position - _headers.Count; return p >= 0 && p < Inner ? WrappedAdapter.GetItemId(p) : -1; }
        public int GetItemViewType(int position) { var p = position - _headers.Count; return p >= 0 && p < Inner ? WrappedAdapter.GetItemViewType(p) : -2; }
        public View GetView(int position, View convertView, ViewGroup parent)
        {
            var p = position - _headers.Count;
            if (p < 0) return _headers[position];
            return p < Inner ? WrappedAdapter.GetView(p, convertView, parent) : _footers[p - Inner];
        }
        public bool AreAllItemsEnabled() => WrappedAdapter?.AreAllItemsEnabled() != false;
        /// <summary>
        /// Headers and footers are never enabled here. Android, for views added by AddHeaderView or
        /// AddFooterView, reports them as selectable and so as enabled.
        /// </summary>
        public bool IsEnabled(int position) { var p = position - _headers.Count; return p >= 0 && p < Inner && WrappedAdapter.IsEnabled(p); }
        public void RegisterDataSetObserver(DataSetObserver observer) => WrappedAdapter?.RegisterDataSetObserver(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => WrappedAdapter?.UnregisterDataSetObserver(observer);
    }

    public abstract class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { Handled = handled; }
            public bool Handled { get; set; }
        }
        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public View EmptyView { get; set; }
        public int SelectedItemPosition { get; private set; } = -1;

        /// <summary>A tap on the item at position (the device's "item ID N").</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
        /// <summary>The position of the item whose view is or holds the given view (-1 if none does).</summary>
        public int GetPositionForView(View view)
        {
            while (view != null && view.Parent != this) view = view.Parent as View;
            return view == null ? -1 : IndexOfChild(view);
        }

        public virtual void SetSelection(int position)
        {
            if (SelectedItemPosition == position) return;
            SelectedItemPosition = position;
            // Raised at once and with the position as the id. Android posts this notice and passes
            // the adapter's GetItemId.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, position));
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T Adapter { get; set; }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }

        sealed class Observer : DataSetObserver
        {
            readonly AbsListView _list;
            public Observer(AbsListView list) { _list = list; }
            public override void OnChanged() => _list.Populate();
            public override void OnInvalidated() => _list.Populate();
        }

        IListAdapter _adapter;
        readonly Observer _observer;

        protected AbsListView(Context context) : base(context) { _observer = new Observer(this); }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { _observer = new Observer(this); }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { _observer = new Observer(this); }

        public event EventHandler<ScrollEventArgs> Scroll;

        public override IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = Wrap(value);
                _adapter?.RegisterDataSetObserver(_observer);
                Populate();
            }
        }

        protected virtual IListAdapter Wrap(IListAdapter adapter) => adapter;

        /// <summary>Builds one child view per adapter item (no recycling: every item is a child).</summary>
        protected void Populate()
        {
            foreach (var c in Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList()) RemoveView(c);
            var count = _adapter?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                var position = i;
                var v = _adapter.GetView(i, null, this);
                if (v == null) continue;
                (v.Parent as ViewGroup)?.RemoveView(v);
                AddView(v);
                OnItemViewAdded(v, position);
            }
            if (EmptyView != null) EmptyView.Visibility = count == 0 ? ViewStates.Visible : ViewStates.Gone;
            // Reports every item as visible from the first, since every item is a child. Android
            // reports only the items on screen, and reports again as the list scrolls.
            Scroll?.Invoke(this, new ScrollEventArgs(this, 0, count, count));
        }

        /// <summary>The view of the item at position has just been added.</summary>
        protected virtual void OnItemViewAdded(View view, int position) { }

        /// <summary>
        /// Empty: nothing scrolls.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
        public override void SetSelection(int position) => base.SetSelection(position);
    }

    public class ListView : AbsListView
    {
        readonly List<View> _headers = new List<View>(), _footers = new List<View>();
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void AddHeaderView(View v) { _headers.Add(v); Rewrap(); }
        public void AddFooterView(View v) { _footers.Add(v); Rewrap(); }
        /// <summary>Headers and footers added after the adapter wrap it then (as from Android 4.4).</summary>
        void Rewrap() { if (Adapter != null) Adapter = (Adapter as HeaderViewListAdapter)?.WrappedAdapter ?? Adapter; }
        protected override IListAdapter Wrap(IListAdapter adapter) => adapter != null && _headers.Count + _footers.Count > 0 ? new HeaderViewListAdapter(_headers, _footers, adapter) : adapter;
    }

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        ISpinnerAdapter _adapter;
        Observer _observer;
        public override ISpinnerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer ?? (_observer = new Observer(this)));
                Refresh();
            }
        }
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : _adapter?.GetItem(SelectedItemPosition);

        /// <summary>As Android's, the spinner shows the view of its selected item (the first once there are items).</summary>
        public override void SetSelection(int position) { base.SetSelection(position); ShowSelected(); }

        void Refresh()
        {
            var count = _adapter?.Count ?? 0;
            if (count > 0 && (SelectedItemPosition < 0 || SelectedItemPosition >= count)) SetSelection(0);
            else ShowSelected();
        }

        /// <summary>As Android's, in the layout that follows the change (after the UI thread's current work).</summary>
        void ShowSelected() => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
        {
            RemoveAllViews();
            if (_adapter != null && SelectedItemPosition >= 0 && SelectedItemPosition < _adapter.Count) AddView(_adapter.GetView(SelectedItemPosition, null, this));
        });

        sealed class Observer : DataSetObserver
        {
            readonly Spinner _spinner;
            public Observer(Spinner spinner) { _spinner = spinner; }
            public override void OnChanged() => _spinner.Refresh();
            public override void OnInvalidated() => _spinner.Refresh();
        }
    }

    /// <summary>A floating view; PopupWindow.Showing lists those on screen.</summary>
    public class PopupWindow : Java.Lang.Object
    {
        static readonly List<PopupWindow> Shown = new List<PopupWindow>();
        /// <summary>
        /// The context is ignored.
        /// </summary>
        public PopupWindow(Context context) { }
        public PopupWindow(View contentView, int width, int height) { ContentView = contentView; Width = width; Height = height; }
        public static IReadOnlyList<PopupWindow> Showing { get { lock (Shown) return Shown.ToList(); } }
        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool IsShowing { get; private set; }
        public void SetBackgroundDrawable(Drawable background) { }
        /// <summary>
        /// parent, gravity, x and y are ignored; only IsShowing and the Showing list change.
        /// </summary>
        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Show();
        void Show() { if (IsShowing) return; IsShowing = true; lock (Shown) Shown.Add(this); }
        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Shown) Shown.Remove(this);
        }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }

    public interface ICursor : IJavaObject { int Count { get; } }

    /// <summary>Told of changes to content; OnChange runs on the observer's handler.</summary>
    public abstract class ContentObserver : Java.Lang.Object
    {
        readonly Android.OS.Handler _handler;
        protected ContentObserver(Android.OS.Handler handler) { _handler = handler; }
        public virtual void OnChange(bool selfChange) { }
        internal void Dispatch(bool selfChange)
        {
            if (_handler == null) OnChange(selfChange);
            else _handler.Post(() => OnChange(selfChange));
        }
    }
}
