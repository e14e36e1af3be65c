// Part of the Android host stand-in: Android.App fragments - Fragment, FragmentManager with transactions and a
// back stack, DialogFragment, Dialog and AlertDialog. Transactions run on the UI loop when committed (or at once
// with ExecutePendingTransactions / PopBackStackImmediate); fragments follow their activity's lifecycle and put
// their views into the container view of their id.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Imitates Android's fragment framework. A transaction built as a BackStackRecord only queues
    /// its operations until Commit hands it to its FragmentManager. The manager runs queued records
    /// on a main-looper post or on ExecutePendingTransactions, and keeps the records added to the
    /// back stack so that a pop can Undo them newest first. Every add, remove, hide or detach ends
    /// in Move, which steps a fragment's State one level at a time toward the target set by the
    /// host's state (from Dispatch) and by the fragment's flags, calling the matching lifecycle
    /// callbacks on each step. DialogFragment puts its view into a Dialog rather than a container
    /// and shows that dialog while started; AlertDialog.Builder builds the dialog's content from
    /// plain views.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        internal int State;
        internal bool InBackStack;

        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Activity Activity { get; internal set; }
        public Context Context => Activity;
        public FragmentManager FragmentManager { get; internal set; }
        public Bundle Arguments { get; set; }
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public bool IsAdded { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;
        public Resources Resources => Resources.Instance;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        /// <summary>Creates the fragment class named by Java.Lang.Class.FromType(type).Name.</summary>
        public static Fragment Instantiate(Context context, string fname, Bundle args = null)
        {
            var f = (Fragment)Activator.CreateInstance(Java.Lang.Class.ForName(fname).Type);
            f.Arguments = args;
            return f;
        }

        public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        /// <summary>The frame of a &lt;fragment&gt; tag that the fragment was inflated from.</summary>
        internal ViewGroup LayoutContainer;

        internal virtual void CreateView(FragmentManager fm)
        {
            var container = LayoutContainer ?? (Id == 0 ? null : fm.FindContainer(Id));
            var view = OnCreateView(LayoutInflater, container, null);
            View = view;
            if (view != null)
            {
                container?.AddView(view);
                if (IsHidden) view.Visibility = ViewStates.Gone;
                OnViewCreated(view, null);
            }
            OnActivityCreated(null);
            OnViewStateRestored(null);
        }

        internal virtual void DestroyView()
        {
            (View?.Parent as ViewGroup)?.RemoveView(View);
            OnDestroyView();
            View = null;
        }

        internal virtual void Started() => OnStart();
        internal virtual void Stopped() => OnStop();
    }

    [Flags] public enum PopBackStackFlags { None = 0, Inclusive = 1 }

    public class FragmentManager : Java.Lang.Object
    {
        internal const int Initial = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }
            string Name { get; }
        }

        readonly Activity _host;
        readonly List<Fragment> _added = new List<Fragment>();
        readonly List<Fragment> _active = new List<Fragment>();
        readonly List<BackStackRecord> _backStack = new List<BackStackRecord>();
        readonly List<BackStackRecord> _pending = new List<BackStackRecord>();
        int _hostState, _nextId;
        bool _executing;

        internal FragmentManager(Activity host) { _host = host; }

        public event EventHandler BackStackChanged;

        public IList<Fragment> Fragments => _added.ToList();
        public int BackStackEntryCount => _backStack.Count;
        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];
        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);
        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.Id == id) ?? _active.LastOrDefault(f => f.Id == id);
        public Fragment FindFragmentByTag(string tag) => tag == null ? null : _added.LastOrDefault(f => f.Tag == tag) ?? _active.LastOrDefault(f => f.Tag == tag);

        internal ViewGroup FindContainer(int id) => _host.FindViewById(id) as ViewGroup
            ?? throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + id.ToString("x") + " for fragment");

        internal int Commit(BackStackRecord r)
        {
            if (r.Committed) throw new Java.Lang.IllegalStateException("commit already called");
            r.Committed = true;
            r.Id = r.AddToStack ? _nextId++ : -1;
            _pending.Add(r);
            new Handler(Looper.MainLooper).Post(() => ExecutePendingTransactions());
            return r.Id;
        }

        public bool ExecutePendingTransactions()
        {
            // A nested call simply returns false here, whereas Android's FragmentManager throws
            // IllegalStateException on recursive entry to executePendingTransactions.
            if (_executing) return false;
            var any = false;
            _executing = true;
            try
            {
                while (_pending.Count > 0)
                {
                    var r = _pending[0];
                    _pending.RemoveAt(0);
                    r.Run();
                    if (r.AddToStack) { _backStack.Add(r); BackStackChanged?.Invoke(this, EventArgs.Empty); }
                    any = true;
                }
            }
            finally { _executing = false; }
            return any;
        }

        public void PopBackStack() => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate());
        public void PopBackStack(string name, PopBackStackFlags flags) => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate(name, flags));
        public void PopBackStack(int id, PopBackStackFlags flags) => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate(id, flags));

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop(_backStack.Count - 1);
        }

        public bool PopBackStackImmediate(string name, PopBackStackFlags flags)
        {
            ExecutePendingTransactions();
            var index = name == null ? -1 : _backStack.FindLastIndex(r => r.Name == name);
            if (name != null && index < 0) return false;
            // With a null name and the Inclusive flag, only the top record is popped here, whereas
            // Android pops the whole back stack. With a name, Inclusive here stops at the newest
            // matching record, while Android also pops the run of matching entries directly
            // beneath it.
            return Pop(name == null ? _backStack.Count - 1 : (flags & PopBackStackFlags.Inclusive) != 0 ? index : index + 1);
        }

        public bool PopBackStackImmediate(int id, PopBackStackFlags flags)
        {
            if (id < 0) throw new Java.Lang.IllegalArgumentException("Bad id: " + id);
            ExecutePendingTransactions();
            var index = _backStack.FindIndex(r => r.Id == id);
            if (index < 0) return false;
            return Pop((flags & PopBackStackFlags.Inclusive) != 0 ? index : index + 1);
        }

        /// <summary>Undoes the back stack records from the top down to index (inclusive).</summary>
        bool Pop(int index)
        {
            if (index < 0 || index >= _backStack.Count) return false;
            while (_backStack.Count > index)
            {
                var r = _backStack[_backStack.Count - 1];
                _backStack.RemoveAt(_backStack.Count - 1);
                r.Undo();
            }
            BackStackChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal void AddFragment(Fragment f, int containerId, string tag)
        {
            if (f.IsAdded) throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
            if (containerId != 0) f.Id = containerId;
            if (tag != null) f.Tag = tag;
            f.IsAdded = true; f.IsRemoving = false; f.InBackStack = false;
            if (!_active.Contains(f)) _active.Add(f);
            _added.Add(f);
            Move(f);
        }

        /// <summary>A fragment of a layout's &lt;fragment&gt; tag: created, with its view in the tag's frame, as the layout is inflated.</summary>
        internal void AddLayoutFragment(Fragment f, ViewGroup frame, string tag)
        {
            f.LayoutContainer = frame;
            AddFragment(f, frame.Id, tag);
            if (f.State == Initial)
            {
                f.Activity = _host; f.FragmentManager = this;
                f.OnAttach(_host);
                f.OnCreate(null);
                f.State = Created;
            }
            if (f.View == null) f.CreateView(this);
        }

        internal void RemoveFragment(Fragment f, bool keep)
        {
            _added.Remove(f);
            f.IsAdded = false; f.IsRemoving = true; f.InBackStack = keep;
            Move(f);
        }

        internal void SetHidden(Fragment f, bool hidden)
        {
            if (f.IsHidden == hidden) return;
            f.IsHidden = hidden;
            if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
        }

        internal void SetDetached(Fragment f, bool detached)
        {
            f.IsDetached = detached;
            if (detached) _added.Remove(f); else if (!_added.Contains(f)) _added.Add(f);
            Move(f);
        }

        internal void Dispatch(int state)
        {
            _hostState = state;
            foreach (var f in _active.ToList()) Move(f);
        }

        int Target(Fragment f) =>
            f.IsAdded ? (f.IsDetached ? Math.Min(_hostState, Created) : _hostState)
            : f.InBackStack ? Math.Min(_hostState, Created) : Initial;

        void Move(Fragment f)
        {
            var target = Target(f);
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Initial:
                        f.Activity = _host; f.FragmentManager = this;
                        f.OnAttach(_host);
                        // Lifecycle callbacks always receive a null savedInstanceState here,
                        // unlike Android, which passes the Bundle saved for a re-created fragment.
                        f.OnCreate(null);
                        break;
                    case Created: if (f.View == null) f.CreateView(this); break;
                    case ViewCreated: f.Started(); break;
                    case Started: f.OnResume(); break;
                }
                f.State++;
            }
            while (f.State > target)
            {
                switch (f.State)
                {
                    case Resumed: f.OnPause(); break;
                    case Started: f.Stopped(); break;
                    case ViewCreated: f.DestroyView(); break;
                    case Created:
                        f.OnDestroy();
                        f.OnDetach();
                        f.Activity = null;
                        _active.Remove(f);
                        break;
                }
                f.State--;
            }
        }
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public abstract FragmentTransaction Add(Fragment fragment, string tag);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Remove(Fragment fragment);
        public abstract FragmentTransaction Show(Fragment fragment);
        public abstract FragmentTransaction Hide(Fragment fragment);
        public abstract FragmentTransaction Attach(Fragment fragment);
        public abstract FragmentTransaction Detach(Fragment fragment);
        public abstract FragmentTransaction AddToBackStack(string name);
        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit);
        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit);
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();
    }

    sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        enum Cmd { Add, Replace, Remove, Show, Hide, Attach, Detach }
        sealed class Op { public Cmd Cmd; public Fragment Fragment; public int Container; public string Tag; public List<Fragment> Removed = new List<Fragment>(); }

        readonly FragmentManager _fm;
        readonly List<Op> _ops = new List<Op>();
        internal bool AddToStack, Committed;

        public BackStackRecord(FragmentManager fm) { _fm = fm; }
        public int Id { get; internal set; } = -1;
        public string Name { get; private set; }

        FragmentTransaction Do(Cmd cmd, Fragment f, int container = 0, string tag = null)
        {
            _ops.Add(new Op { Cmd = cmd, Fragment = f, Container = container, Tag = tag });
            return this;
        }

        public override FragmentTransaction Add(Fragment fragment, string tag) => Do(Cmd.Add, fragment, 0, tag);
        public override FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Cmd.Add, fragment, containerViewId);
        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Cmd.Add, fragment, containerViewId, tag);
        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Cmd.Replace, fragment, containerViewId);
        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Cmd.Replace, fragment, containerViewId, tag);
        public override FragmentTransaction Remove(Fragment fragment) => Do(Cmd.Remove, fragment);
        public override FragmentTransaction Show(Fragment fragment) => Do(Cmd.Show, fragment);
        public override FragmentTransaction Hide(Fragment fragment) => Do(Cmd.Hide, fragment);
        public override FragmentTransaction Attach(Fragment fragment) => Do(Cmd.Attach, fragment);
        public override FragmentTransaction Detach(Fragment fragment) => Do(Cmd.Detach, fragment);
        public override FragmentTransaction AddToBackStack(string name) { AddToStack = true; Name = name; return this; }
        /// <summary>
        /// The animation ids are ignored here; Android plays them as the enter, exit and pop
        /// animations when the transaction runs.
        /// </summary>
        public override FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public override FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        /// <summary>
        /// There is no saved-state check here. Android's Commit throws IllegalStateException once
        /// the host has saved its instance state, and only CommitAllowingStateLoss skips that
        /// check, so both methods behave alike in this stub.
        /// </summary>
        public override int Commit() => _fm.Commit(this);
        public override int CommitAllowingStateLoss() => _fm.Commit(this);

        internal void Run()
        {
            foreach (var op in _ops)
                switch (op.Cmd)
                {
                    case Cmd.Add: _fm.AddFragment(op.Fragment, op.Container, op.Tag); break;
                    case Cmd.Replace:
                        foreach (var old in _fm.Fragments.Where(f => f.Id == op.Container && f != op.Fragment))
                        {
                            op.Removed.Add(old);
                            _fm.RemoveFragment(old, AddToStack);
                        }
                        if (!op.Fragment.IsAdded) _fm.AddFragment(op.Fragment, op.Container, op.Tag);
                        break;
                    case Cmd.Remove: _fm.RemoveFragment(op.Fragment, AddToStack); break;
                    case Cmd.Show: _fm.SetHidden(op.Fragment, false); break;
                    case Cmd.Hide: _fm.SetHidden(op.Fragment, true); break;
                    case Cmd.Attach: _fm.SetDetached(op.Fragment, false); break;
                    case Cmd.Detach: _fm.SetDetached(op.Fragment, true); break;
                }
        }

        internal void Undo()
        {
            foreach (var op in Enumerable.Reverse(_ops))
                switch (op.Cmd)
                {
                    case Cmd.Add: _fm.RemoveFragment(op.Fragment, false); break;
                    case Cmd.Replace:
                        _fm.RemoveFragment(op.Fragment, false);
                        foreach (var old in op.Removed) _fm.AddFragment(old, 0, null);
                        break;
                    case Cmd.Remove: _fm.AddFragment(op.Fragment, 0, null); break;
                    case Cmd.Show: _fm.SetHidden(op.Fragment, true); break;
                    case Cmd.Hide: _fm.SetHidden(op.Fragment, false); break;
                    case Cmd.Attach: _fm.SetDetached(op.Fragment, true); break;
                    case Cmd.Detach: _fm.SetDetached(op.Fragment, false); break;
                }
        }
    }

    /// <summary>A fragment shown as a dialog: its view goes into a Dialog that is shown while it is started.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        bool _dismissed;

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;
        public bool Cancelable { get; set; } = true;

        public void Show(FragmentManager manager, string tag) { _dismissed = false; manager.BeginTransaction().Add(this, tag).Commit(); }
        public int Show(FragmentTransaction transaction, string tag) { _dismissed = false; transaction.Add(this, tag); return transaction.Commit(); }
        public virtual void Dismiss() => DismissInternal();

        void DismissInternal()
        {
            if (_dismissed) return;
            _dismissed = true;
            Dialog?.Dismiss();
            if (IsAdded) FragmentManager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) { if (!_dismissed) DismissInternal(); }

        internal override void CreateView(FragmentManager fm)
        {
            if (!ShowsDialog || Id != 0) { base.CreateView(fm); return; }
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
            View = OnCreateView(LayoutInflater, null, null);
            if (View != null) { Dialog.SetContentView(View); OnViewCreated(View, null); }
            OnActivityCreated(null);
            OnViewStateRestored(null);
        }

        internal override void Started() { base.Started(); Dialog?.Show(); }
        internal override void Stopped() { Dialog?.Hide(); base.Stopped(); }

        internal override void DestroyView()
        {
            var d = Dialog;
            Dialog = null;
            _dismissed = true;
            d?.Dismiss();
            base.DestroyView();
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> Shown = new List<Dialog>();
        bool _created, _cancelable = true;
        IDialogInterfaceOnCancelListener _onCancel;
        IDialogInterfaceOnDismissListener _onDismiss;

        public Dialog(Context context) { Context = context; Window = new Window(context); }
        /// <summary>
        /// The theme id is ignored here, unlike Android, which styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The dialogs on screen, oldest first.</summary>
        public static IReadOnlyList<Dialog> Showing { get { lock (Shown) return Shown.ToList(); } }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
        public void SetContentView(View view) => Window.SetContentView(view);
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);
        public bool RequestWindowFeature(int featureId) => true;
        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void SetCancelable(bool flag) => _cancelable = flag;
        /// <summary>
        /// The body is empty, so a touch outside never cancels this dialog. In Android it does once
        /// this is set to true, and Dialog.OnTouchEvent then cancels and returns true instead of
        /// always returning false.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        /// <summary>
        /// The title is dropped here; Android shows it as the dialog window's title.
        /// </summary>
        public virtual void SetTitle(string title) { }
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _onCancel = listener;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _onDismiss = listener;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }

        public virtual void Show()
        {
            if (IsShowing) return;
            if (!_created) { _created = true; OnCreate(null); }
            OnStart();
            IsShowing = true;
            lock (Shown) Shown.Add(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Hide()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Shown) Shown.Remove(this);
        }

        public virtual void Dismiss()
        {
            var wasShowing = IsShowing;
            Hide();
            if (!wasShowing && !_created) return;
            _created = false;
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            _onDismiss?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            _onCancel?.OnCancel(this);
            Dismiss();
        }

        public virtual void OnBackPressed() { if (_cancelable) Cancel(); }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
    }

    /// <summary>A dialog with a title, a message or a list of items, and up to three buttons (ids Android.Resource.Id.Button1-3).</summary>
    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2, ButtonNeutral = -3;

        protected AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            bool _cancelable = true;
            string[] _items;
            EventHandler<DialogClickEventArgs> _itemsHandler;
            readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
            IDialogInterfaceOnCancelListener _onCancel;

            public Builder(Context context) { _context = context; }
            public Builder(Context context, int themeResId) : this(context) { }
            public Context Context => _context;

            string Text(int resId) => _context.Resources.GetString(resId);
            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(Text(titleId));
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(Text(messageId));
            public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());
            /// <summary>
            /// Icons are dropped here; Android's builder shows the icon beside the title.
            /// </summary>
            public Builder SetIcon(int iconId) => this;
            public Builder SetIcon(Drawable icon) => this;
            public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { _onCancel = listener; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { _items = items; _itemsHandler = handler; return this; }
            Builder Button(int which, string text, EventHandler<DialogClickEventArgs> handler) { _buttons.RemoveAll(b => b.Which == which); _buttons.Add((which, text, handler)); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonPositive, text, handler);
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonPositive, Text(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNegative, text, handler);
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNegative, Text(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, text, handler);
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, Text(textId), handler);

            public AlertDialog Create()
            {
                var d = new AlertDialog(_context);
                var root = new LinearLayout(_context) { Orientation = Android.Widget.Orientation.Vertical };
                if (_title != null) root.AddView(new TextView(_context) { Id = Resource.Id.Title, Text = _title });
                if (_message != null) root.AddView(new TextView(_context) { Id = Resource.Id.Message, Text = _message });
                if (_items != null)
                {
                    var list = new ListView(_context) { Id = Resource.Id.List };
                    list.Adapter = new ArrayAdapter<string>(_context, 0, _items);
                    list.ItemClick += (s, e) => { _itemsHandler?.Invoke(d, new DialogClickEventArgs(e.Position)); d.Dismiss(); };
                    root.AddView(list);
                }
                foreach (var (which, text, handler) in _buttons.OrderBy(b => b.Which == ButtonPositive ? 2 : b.Which == ButtonNegative ? 1 : 0))
                {
                    var button = new Button(_context) { Id = which == ButtonPositive ? Resource.Id.Button1 : which == ButtonNegative ? Resource.Id.Button2 : Resource.Id.Button3, Text = text };
                    button.Click += (s, e) => { handler?.Invoke(d, new DialogClickEventArgs(which)); d.Dismiss(); };
                    root.AddView(button);
                }
                d.SetContentView(root);
                d.SetCancelable(_cancelable);
                d.SetOnCancelListener(_onCancel);
                return d;
            }

            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }
}

namespace Android.Support.V4.App
{
    public class Fragment : Android.App.Fragment
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class DialogFragment : Android.App.DialogFragment
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
        }
    }
}
