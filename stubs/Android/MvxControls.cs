// Part of the stand-in for MvvmCross's Android part: the bound list controls (Cirrious.MvvmCross.Binding.Droid.Views:
// MvxAdapter, MvxListView, MvxSpinner, MvxLinearLayout, MvxFrameControl, MvxListItemView) and the support-library
// ones (Cirrious.MvvmCross.Droid.Support.RecyclerView: MvxRecyclerView, MvxRecyclerAdapter, MvxRecyclerViewHolder;
// Cirrious.MvvmCross.Droid.Support.V4: MvxSwipeRefreshLayout).
// An adapter shows its ItemsSource (re-shown when an INotifyCollectionChanged source changes), each item in a view
// inflated from ItemTemplateId (local:MvxItemTemplate="@layout/x", local:MvxDropDownItemTemplate for spinners) and
// bound to the item. Every item view is a child of its list (no recycling), so a device finds item N as child N:
// list views run ItemClick (AdapterView.PerformItemClick), recycler and linear layout items run ItemClick when
// their view is clicked; the command gets the item.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    internal static class MvxItemsSource
    {
        public static int Count(IEnumerable items) { return items == null ? 0 : (items as ICollection)?.Count ?? items.Cast<object>().Count(); }

        public static object ElementAt(IEnumerable items, int position)
        {
            if (items == null || position < 0) return null;
            var list = items as IList;
            return list != null ? (position < list.Count ? list[position] : null) : items.Cast<object>().ElementAtOrDefault(position);
        }

        /// <summary>Runs the action on the UI thread whenever an observable source changes; returns the new source.</summary>
        public static IEnumerable Observe(IEnumerable old, IEnumerable value, NotifyCollectionChangedEventHandler handler)
        {
            var oldObservable = old as INotifyCollectionChanged;
            if (oldObservable != null) oldObservable.CollectionChanged -= handler;
            var observable = value as INotifyCollectionChanged;
            if (observable != null) observable.CollectionChanged += handler;
            return value;
        }

        public static void OnMainThread(Action action)
        {
            var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
            if (dispatcher != null) dispatcher.RequestMainThreadAction(action);
            else action();
        }

        /// <summary>A layout id given in a view's attributes (local:MvxItemTemplate="@layout/name"); 0 when none.</summary>
        public static int TemplateId(IAttributeSet attrs, string name)
        {
            return Android.Content.Res.Resources.IdOf(attrs?.GetAttributeValue(null, name));
        }

        public static void Execute(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter)) command.Execute(parameter);
        }
    }

    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        int ItemTemplateId { get; set; }
        int DropDownItemTemplateId { get; set; }
        IEnumerable ItemsSource { get; set; }
        object GetRawItem(int position);
        int GetPosition(object item);
        void NotifyDataSetChanged();
    }

    /// <summary>An item as a Java object (what BaseAdapter.GetItem gives).</summary>
    public sealed class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object item) { Object = item; }

        public object Object { get; private set; }
    }

    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current()) { }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
        }

        protected Context Context { get; private set; }
        protected IMvxAndroidBindingContext BindingContext { get; private set; }
        public int ItemTemplateId { get; set; }
        public int DropDownItemTemplateId { get; set; }

        public virtual IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (ReferenceEquals(_itemsSource, value)) return;
                _itemsSource = MvxItemsSource.Observe(_itemsSource, value, OnItemsSourceChanged);
                NotifyDataSetChanged();
            }
        }

        private void OnItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e) { MvxItemsSource.OnMainThread(NotifyDataSetChanged); }

        public override int Count { get { return MvxItemsSource.Count(_itemsSource); } }
        public virtual object GetRawItem(int position) { return MvxItemsSource.ElementAt(_itemsSource, position); }
        public virtual int GetPosition(object item) { return _itemsSource == null ? -1 : _itemsSource.Cast<object>().ToList().IndexOf(item); }
        public override Java.Lang.Object GetItem(int position) { return new MvxJavaContainer(GetRawItem(position)); }
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent) { return GetView(position, convertView, parent, ItemTemplateId); }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            return GetBindableView(convertView, GetRawItem(position), templateId);
        }

        /// <summary>A view of the template bound to the item (the item's text when there is no template).</summary>
        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            if (templateId == 0) return new TextView(Context) { Text = dataContext?.ToString() };
            var listItem = convertView as MvxListItemView;
            if (listItem != null && listItem.TemplateId == templateId)
            {
                listItem.DataContext = dataContext;
                return listItem;
            }
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, templateId);
        }
    }

    /// <summary>An adapter that tells when its data changed (MvxLinearLayout rebuilds its children then).</summary>
    public class MvxAdapterWithChangedEvent : MvxAdapter
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context) { }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        public event EventHandler DataSetChanged;

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            DataSetChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>One item's view: its template inflated into this frame and bound to the item.</summary>
    public class MvxListItemView : FrameLayout, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId) : base(context)
        {
            TemplateId = templateId;
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            bindingContext.BindingInflate(templateId, this);
        }

        public IMvxBindingContext BindingContext { get; set; }
        public int TemplateId { get; private set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }

    /// <summary>A frame that inflates one template (local:MvxTemplate, or given) bound to its own DataContext.</summary>
    public class MvxFrameControl : FrameLayout, IMvxBindingContextOwner
    {
        public MvxFrameControl(Context context, IAttributeSet attrs) : this(MvxItemsSource.TemplateId(attrs, "MvxTemplate"), context, attrs) { }

        public MvxFrameControl(int templateId, Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var bindingContext = new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
            BindingContext = bindingContext;
            if (templateId != 0) bindingContext.BindingInflate(templateId, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }

    /// <summary>A list of its ItemsSource; binding ItemClick runs the command with the tapped item.</summary>
    public class MvxListView : ListView
    {
        /// <summary>
        /// Unlike MvvmCross's MvxListView, this stub has no ItemClick or ItemLongClick command
        /// properties, so binding them to a list view finds nothing here. In MvvmCross, the list's
        /// own item click and long-click events run those commands with the tapped item.
        /// </summary>
        private IMvxAdapter _adapter;

        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter == null) return;
            adapter.ItemTemplateId = MvxItemsSource.TemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
        }

        /// <summary>A new adapter keeps the items and template the list had when it has none of its own.</summary>
        public new IMvxAdapter Adapter
        {
            get { return _adapter; }
            set
            {
                if (value != null && _adapter != null)
                {
                    if (value.ItemsSource == null) value.ItemsSource = _adapter.ItemsSource;
                    if (value.ItemTemplateId == 0) value.ItemTemplateId = _adapter.ItemTemplateId;
                }
                _adapter = value ?? _adapter;
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return _adapter?.ItemsSource; }
            set { _adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return _adapter?.ItemTemplateId ?? 0; }
            set { _adapter.ItemTemplateId = value; }
        }
    }

    /// <summary>A spinner of its ItemsSource; SelectedItem is the chosen item (two-way through SelectedItemChanged).</summary>
    public class MvxSpinner : Spinner
    {
        public MvxSpinner(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }

        public MvxSpinner(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxItemsSource.TemplateId(attrs, "MvxItemTemplate");
            adapter.DropDownItemTemplateId = MvxItemsSource.TemplateId(attrs, "MvxDropDownItemTemplate");
            Adapter = adapter;
            ItemSelected += (s, e) => SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectedItemChanged;

        public new IMvxAdapter Adapter
        {
            get { return base.Adapter as IMvxAdapter; }
            set
            {
                var existing = Adapter;
                if (value != null && existing != null)
                {
                    if (value.ItemsSource == null) value.ItemsSource = existing.ItemsSource;
                    if (value.ItemTemplateId == 0) value.ItemTemplateId = existing.ItemTemplateId;
                    if (value.DropDownItemTemplateId == 0) value.DropDownItemTemplateId = existing.DropDownItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter?.ItemsSource; }
            set
            {
                Adapter.ItemsSource = value;
                if (SelectedItemPosition < 0 && Adapter.Count > 0) SetSelection(0);
            }
        }

        public new object SelectedItem
        {
            get { return Adapter?.GetRawItem(SelectedItemPosition); }
            set { if (Adapter != null) SetSelection(Adapter.GetPosition(value)); }
        }
    }

    /// <summary>A linear layout with one child per item of its ItemsSource; clicking a child runs ItemClick with its item.</summary>
    public class MvxLinearLayout : LinearLayout
    {
        private MvxAdapterWithChangedEvent _adapter;

        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context)) { }

        public MvxLinearLayout(Context context, IAttributeSet attrs, MvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            if (adapter == null) return;
            adapter.ItemTemplateId = MvxItemsSource.TemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
        }

        public MvxAdapterWithChangedEvent Adapter
        {
            get { return _adapter; }
            set
            {
                if (_adapter != null) _adapter.DataSetChanged -= OnDataSetChanged;
                _adapter = value;
                if (_adapter != null) _adapter.DataSetChanged += OnDataSetChanged;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return _adapter?.ItemsSource; }
            set { _adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return _adapter?.ItemTemplateId ?? 0; }
            set { _adapter.ItemTemplateId = value; }
        }

        public ICommand ItemClick { get; set; }

        private void OnDataSetChanged(object sender, EventArgs e)
        {
            RemoveAllViews();
            for (var i = 0; i < _adapter.Count; i++)
            {
                var item = _adapter.GetRawItem(i);
                var view = _adapter.GetView(i, null, this);
                view.Click += (s, a) => MvxItemsSource.Execute(ItemClick, item);
                AddView(view);
            }
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Support.RecyclerView
{
    using Cirrious.MvvmCross.Binding.Droid.Views;

    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        ICommand Click { get; set; }
        ICommand LongClick { get; set; }
    }

    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        ICommand ItemClick { get; set; }
        ICommand ItemLongClick { get; set; }
        object GetItem(int position);
    }

    /// <summary>An item's holder: its view is bound to the item (DataContext) and runs Click/LongClick with it.</summary>
    public class MvxRecyclerViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
            itemView.Click += OnClick;
            itemView.LongClick += OnLongClick;
        }

        public IMvxBindingContext BindingContext { get; set; }
        public ICommand Click { get; set; }
        public ICommand LongClick { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        private void OnClick(object sender, EventArgs e) { MvxItemsSource.Execute(Click, DataContext); }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            e.Handled = LongClick != null && LongClick.CanExecute(DataContext);
            MvxItemsSource.Execute(LongClick, DataContext);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ItemView.Click -= OnClick;
                ItemView.LongClick -= OnLongClick;
            }
            base.Dispose(disposing);
        }
    }

    public class MvxRecyclerAdapter : Android.Support.V7.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;

        public MvxRecyclerAdapter() : this(MvxAndroidBindingContextHelpers.Current()) { }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(Application.Context, null);
        }

        protected IMvxAndroidBindingContext BindingContext { get; private set; }
        public int ItemTemplateId { get; set; }
        public ICommand ItemClick { get; set; }
        public ICommand ItemLongClick { get; set; }

        public virtual IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (ReferenceEquals(_itemsSource, value)) return;
                _itemsSource = MvxItemsSource.Observe(_itemsSource, value, OnItemsSourceChanged);
                NotifyDataSetChanged();
            }
        }

        private void OnItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e) { MvxItemsSource.OnMainThread(NotifyDataSetChanged); }

        public override int ItemCount { get { return MvxItemsSource.Count(_itemsSource); } }

        public virtual object GetItem(int position) { return MvxItemsSource.ElementAt(_itemsSource, position); }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
            {
                Click = ItemClick,
                LongClick = ItemLongClick
            };
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(ItemTemplateId, parent, false);
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            ((IMvxRecyclerViewHolder)holder).DataContext = GetItem(position);
        }
    }

    /// <summary>A recycler view of its ItemsSource, one bound holder per item (local:MvxItemTemplate).</summary>
    public class MvxRecyclerView : Android.Support.V7.Widget.RecyclerView
    {
        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter()) { }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter()) { }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            SetLayoutManager(new LinearLayoutManager(context));
            if (adapter == null) return;
            adapter.ItemTemplateId = MvxItemsSource.TemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
        }

        public new IMvxRecyclerAdapter Adapter
        {
            get { return GetAdapter() as IMvxRecyclerAdapter; }
            set { SetAdapter((Android.Support.V7.Widget.RecyclerView.Adapter)value); }
        }

        /// <summary>A new adapter keeps the items, template and commands the view had when it has none of its own.</summary>
        public override void SetAdapter(Android.Support.V7.Widget.RecyclerView.Adapter adapter)
        {
            var existing = Adapter;
            var value = adapter as IMvxRecyclerAdapter;
            if (existing != null && value != null)
            {
                if (value.ItemsSource == null) value.ItemsSource = existing.ItemsSource;
                if (value.ItemTemplateId == 0) value.ItemTemplateId = existing.ItemTemplateId;
                if (value.ItemClick == null) value.ItemClick = existing.ItemClick;
                if (value.ItemLongClick == null) value.ItemLongClick = existing.ItemLongClick;
            }
            base.SetAdapter(adapter);
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter?.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter?.ItemTemplateId ?? 0; }
            set { Adapter.ItemTemplateId = value; }
        }

        public ICommand ItemClick
        {
            get { return Adapter?.ItemClick; }
            set { Adapter.ItemClick = value; }
        }

        public ICommand ItemLongClick
        {
            get { return Adapter?.ItemLongClick; }
            set { Adapter.ItemLongClick = value; }
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Support.V4
{
    /// <summary>Pull-to-refresh around its content: PerformRefresh (the pull) runs RefreshCommand and sets Refreshing.</summary>
    public class MvxSwipeRefreshLayout : FrameLayout
    {
        /// <summary>
        /// Unlike MvvmCross, where MvxSwipeRefreshLayout extends the support library's
        /// SwipeRefreshLayout and runs RefreshCommand from that layout's Refresh event, this stub
        /// is a plain FrameLayout. It has no pull gesture or spinner, and Refreshing is a bare
        /// flag. A refresh happens only when PerformRefresh is called, and nothing here sets
        /// Refreshing back to false.
        /// </summary>
        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Refreshing { get; set; }
        public ICommand RefreshCommand { get; set; }

        public void PerformRefresh()
        {
            Refreshing = true;
            Cirrious.MvvmCross.Binding.Droid.Views.MvxItemsSource.Execute(RefreshCommand, null);
        }
    }
}
