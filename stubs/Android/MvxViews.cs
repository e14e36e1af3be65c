// Part of the stand-in for MvvmCross's Android part: setup (Cirrious.MvvmCross.Droid.Platform), the UI-thread view
// dispatcher, the view presenter, activities and fragments with their view models (Cirrious.MvvmCross.Droid.Views,
// Cirrious.MvvmCross.Droid.FullFragging.*) and the current top activity (Cirrious.CrossCore.Droid.Platform).
//
// How the app starts: the launcher activity (on MvxSplashScreenActivity) sets its content, then
// MvxAndroidSetupSingleton finds the app's class named Setup (deriving from MvxAndroidSetup) and runs it:
//   InitializePrimary: InitializeIoC (container; plugin manager, navigation serializer, view-model loader, top
//     activity...), CreateDebugTrace, the main-thread/view dispatcher on the Looper;
//   InitializeSecondary: plugins (each MvxPluginBootstrapAction class of the setup's assembly), CreateApp +
//     app.Initialize(), InitializeViewModelTypeFinder, CreateViewPresenter, the views container (view model ->
//     activity: [MvxViewFor], generic view base, Xxx(View|Activity|Fragment) names), FillValueConverters,
//     FillTargetFactories, InitializeLastChance; what an app's override adds after base.InitializeSecondary()
//     comes last. Then, on the UI loop, the splash's TriggerFirstNavigate runs IMvxAppStart.Start().
// Navigation: view models ask the dispatcher, which calls the presenter on the UI thread; MvxAndroidViewPresenter
// starts the activity registered for the view model with the request in the intent (IMvxNavigationSerializer);
// MvxActivity.OnCreate loads its view model from the intent through IMvxViewModelLoader. A fragment loads its view
// model from the request in its arguments ("__mvxViewModelRequest"), or, when marked [MvxOwnedViewModelFragment],
// creates the view model of its own type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.ResourceHelpers;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.CrossCore.Droid
{
    /// <summary>The application as the binding layer sees it (the setup registers itself).</summary>
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}

namespace Cirrious.CrossCore.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>The activity on top of the host's stack that is not finishing.</summary>
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity { get { return ActivityHost.Current.Activities.LastOrDefault(a => !a.IsFinishing); } }
    }
}

namespace Cirrious.MvvmCross.Droid.Platform
{
    public interface IMvxSavedStateConverter
    {
        IMvxBundle Read(Bundle bundle);
        void Write(Bundle bundle, IMvxBundle savedState);
    }

    public class MvxSavedStateConverter : IMvxSavedStateConverter
    {
        public IMvxBundle Read(Bundle bundle)
        {
            var data = new Dictionary<string, string>();
            foreach (var key in bundle?.KeySet() ?? new string[0]) data[key] = bundle.GetString(key);
            return new MvxBundle(data);
        }

        public void Write(Bundle bundle, IMvxBundle savedState)
        {
            foreach (var pair in savedState.Data) bundle.PutString(pair.Key, pair.Value);
        }
    }

    /// <summary>Runs work on the UI thread (the Looper) and hands navigation to the view presenter there.</summary>
    public class MvxAndroidViewDispatcher : MvxMainThreadDispatcher, IMvxViewDispatcher
    {
        public bool RequestMainThreadAction(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) ExceptionMaskedAction(action);
            else new Handler(Looper.MainLooper).Post(() => ExceptionMaskedAction(action));
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return RequestMainThreadAction(() => Mvx.Resolve<IMvxAndroidViewPresenter>().Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return RequestMainThreadAction(() => Mvx.Resolve<IMvxAndroidViewPresenter>().ChangePresentation(hint));
        }
    }

    /// <summary>The app's setup: the steps in the order MvvmCross runs them; the app overrides the hooks.</summary>
    public abstract class MvxAndroidSetup : Cirrious.CrossCore.Droid.IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext) { ApplicationContext = applicationContext; }

        public Context ApplicationContext { get; private set; }

        /// <summary>The assemblies whose view classes layouts may name by their short name (Mvx.MvxListView).</summary>
        internal static IList<Assembly> InflationAssemblies { get; private set; } = new List<Assembly>();

        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            InitializeIoC();
            Mvx.RegisterSingleton<Cirrious.CrossCore.Droid.IMvxAndroidGlobals>(this);
            Mvx.RegisterSingleton<IMvxTrace>(CreateDebugTrace());
            var dispatcher = new MvxAndroidViewDispatcher();
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
        }

        public virtual void InitializeSecondary()
        {
            foreach (var type in GetBootstrapOwningAssemblies().SelectMany(a => a.GetTypes())
                         .Where(t => !t.IsAbstract && typeof(IMvxBootstrapAction).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
            var app = CreateApp();
            Mvx.RegisterSingleton<IMvxApplication>(app);
            Mvx.RegisterSingleton<IMvxViewModelLocatorFinder>(app);
            app.Initialize();
            InitializeViewModelTypeFinder();
            Mvx.RegisterSingleton(CreateViewPresenter());
            InitializeViewsContainer();
            var converters = new MvxValueConverterRegistry();
            Mvx.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            Mvx.RegisterSingleton<IMvxValueConverterLookup>(converters);
            FillValueConverters(converters);
            InflationAssemblies = AndroidViewAssemblies;
            var targets = new MvxAndroidTargetBindingFactoryRegistry();
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targets);
            FillTargetFactories(targets);
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<IMvxPluginManager>(new MvxPluginManager("Droid"));
            Mvx.RegisterSingleton<IMvxNavigationSerializer>(new MvxNavigationSerializer());
            Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            Mvx.RegisterSingleton<IMvxSavedStateConverter>(new MvxSavedStateConverter());
            Mvx.RegisterSingleton<IMvxMultipleViewModelCache>(new MvxMultipleViewModelCache());
            new MvxAndroidBindingResource();
        }

        protected virtual IMvxTrace CreateDebugTrace() { return new MvxConsoleTrace(); }

        protected abstract IMvxApplication CreateApp();

        protected virtual Assembly[] GetBootstrapOwningAssemblies() { return new[] { GetType().Assembly }; }

        protected virtual Assembly[] GetViewAssemblies() { return new[] { GetType().Assembly }; }

        protected virtual Assembly[] GetViewModelAssemblies() { return new[] { Mvx.Resolve<IMvxApplication>().GetType().Assembly }; }

        protected virtual IList<Assembly> AndroidViewAssemblies { get { return new List<Assembly> { typeof(View).Assembly, GetType().Assembly }; } }

        protected virtual IMvxNameMapping CreateViewToViewModelNaming()
        {
            return new MvxPostfixAwareViewToViewModelNameMapping("View", "Activity", "Fragment");
        }

        protected virtual void InitializeViewModelTypeFinder()
        {
            Mvx.RegisterSingleton<IMvxViewModelTypeFinder>(new MvxViewModelViewTypeFinder(GetViewModelAssemblies(), CreateViewToViewModelNaming()));
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() { return new MvxAndroidViewPresenter(); }

        /// <summary>Every activity of the view assemblies that is an IMvxView, under the view model it shows.</summary>
        protected virtual void InitializeViewsContainer()
        {
            var container = new MvxViewsContainer();
            Mvx.RegisterSingleton<IMvxViewsContainer>(container);
            var finder = MvxViewModelLoading.TypeFinder;
            foreach (var view in GetViewAssemblies().SelectMany(a => a.GetTypes())
                         .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && typeof(IMvxView).IsAssignableFrom(t) && typeof(Activity).IsAssignableFrom(t)))
            {
                var viewModel = finder.FindTypeOrNull(view);
                if (viewModel != null) container.Add(viewModel, view);
            }
        }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            foreach (var assembly in GetViewAssemblies().Concat(GetViewModelAssemblies()).Distinct()) registry.Fill(assembly);
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxVisibleTargetBinding(view, false));
            registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxVisibleTargetBinding(view, true));
        }

        protected virtual void InitializeLastChance() { }
    }

    /// <summary>Writes traces to the Android log.</summary>
    public class MvxConsoleTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message) { Trace(level, tag, message()); }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            if (level == MvxTraceLevel.Error) Android.Util.Log.Error(tag, message); else Android.Util.Log.Info(tag, message);
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            string text;
            try { text = args == null || args.Length == 0 ? message : string.Format(message, args); }
            catch (FormatException) { text = message; }
            Trace(level, tag, text);
        }
    }

    /// <summary>Holds the app's setup and runs it once (MvxAndroidSetupSingleton.EnsureSingletonAvailable(context).EnsureInitialized()).</summary>
    public class MvxAndroidSetupSingleton : MvxSingleton<MvxAndroidSetupSingleton>
    {
        private readonly Context _applicationContext;
        private bool _initialized;
        private bool _initializing;

        private MvxAndroidSetupSingleton(Context applicationContext) { _applicationContext = applicationContext; }

        public MvxAndroidSetup Setup { get; private set; }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            return Instance ?? new MvxAndroidSetupSingleton(applicationContext);
        }

        /// <summary>
        /// Finds the app's class named Setup that derives from MvxAndroidSetup (one in the application class's
        /// assembly first), creates it with the context and runs it.
        /// </summary>
        public virtual void EnsureInitialized()
        {
            if (_initialized || _initializing) return;
            _initializing = true;
            try
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
                {
                    try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
                }).Where(t => t.Name == "Setup" && !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t))
                    .OrderBy(t => t.Assembly != _applicationContext?.GetType().Assembly).FirstOrDefault();
                if (type == null) throw new MvxException("Could not find a class named Setup deriving from MvxAndroidSetup");
                Setup = (MvxAndroidSetup)Activator.CreateInstance(type, _applicationContext);
                Setup.Initialize();
                _initialized = true;
            }
            finally { _initializing = false; }
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
    }

    /// <summary>View models created ahead of their views (restored state), taken by the view that shows them.</summary>
    public interface IMvxMultipleViewModelCache
    {
        void Cache(IMvxViewModel toCache);
        IMvxViewModel GetAndClear(Type viewModelType);
    }

    public class MvxMultipleViewModelCache : IMvxMultipleViewModelCache
    {
        private readonly List<IMvxViewModel> _cached = new List<IMvxViewModel>();

        public void Cache(IMvxViewModel toCache) { _cached.Add(toCache); }

        public IMvxViewModel GetAndClear(Type viewModelType)
        {
            var found = _cached.FirstOrDefault(viewModelType.IsInstanceOfType);
            _cached.Remove(found);
            return found;
        }
    }

    /// <summary>Shows a view model by starting the activity registered for it, with the request in the intent.</summary>
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        protected Activity Activity { get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; } }

        public virtual void Show(MvxViewModelRequest request) { Show(CreateIntentForRequest(request)); }

        protected Intent CreateIntentForRequest(MvxViewModelRequest request) { return MvxViewModelLoading.CreateIntent(request); }

        protected virtual void Show(Intent intent)
        {
            var activity = Activity;
            if (activity != null) activity.StartActivity(intent);
            else Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
        }

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            var close = hint as MvxClosePresentationHint;
            if (close != null) Close(close.ViewModelToClose);
            else Mvx.Warning("Hint ignored {0}", hint.GetType().Name);
        }

        /// <summary>Finishes the top activity when it shows that view model.</summary>
        public virtual void Close(IMvxViewModel viewModel)
        {
            var activity = Activity;
            if ((activity as IMvxView)?.ViewModel == viewModel) activity.Finish();
            else Mvx.Warning("Ignoring close for viewmodel {0}: it is not the top activity's", viewModel?.GetType().Name);
        }
    }

    /// <summary>How views get their view models: requests in intents and fragment arguments, and the view's own type.</summary>
    internal static class MvxViewModelLoading
    {
        internal const string IntentRequestKey = "MvxLaunchData", IntentInstanceKey = "MvxViewModelInstance", FragmentRequestKey = "__mvxViewModelRequest";
        private static readonly Dictionary<string, IMvxViewModel> Instances = new Dictionary<string, IMvxViewModel>();
        private static int _next;

        public static IMvxViewModelTypeFinder TypeFinder
        {
            get
            {
                IMvxViewModelTypeFinder finder;
                return Mvx.TryResolve(out finder) ? finder : new MvxViewModelViewTypeFinder(new Assembly[0], new MvxPostfixAwareViewToViewModelNameMapping("View", "Activity", "Fragment"));
            }
        }

        public static Intent CreateIntent(MvxViewModelRequest request)
        {
            var intent = new Intent(Application.Context, Mvx.Resolve<IMvxViewsContainer>().GetViewType(request.ViewModelType));
            intent.PutExtra(IntentRequestKey, Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(request));
            var instance = request as MvxViewModelInstanceRequest;
            if (instance == null) return intent;
            lock (Instances)
            {
                var key = (++_next).ToString();
                Instances[key] = instance.ViewModelInstance;
                intent.PutExtra(IntentInstanceKey, key);
            }
            return intent;
        }

        /// <summary>The view model an activity was started for: from its intent, else one of the activity's own view model type.</summary>
        public static IMvxViewModel Load(Activity activity)
        {
            var extras = activity.Intent?.Extras;
            var key = extras?.GetString(IntentInstanceKey);
            IMvxViewModel instance;
            if (key != null)
                lock (Instances)
                    if (Instances.TryGetValue(key, out instance)) { Instances.Remove(key); return instance; }
            return Load(activity, extras?.GetString(IntentRequestKey), true);
        }

        public static IMvxViewModel Load(object view, string requestText, bool ownsViewModel)
        {
            MvxViewModelRequest request;
            if (requestText != null) request = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(requestText);
            else
            {
                var type = ownsViewModel ? TypeFinder.FindTypeOrNull(view.GetType()) : null;
                if (type == null) return null;
                request = new MvxViewModelRequest(type, null, null, MvxRequestedBy.Unknown);
            }
            IMvxMultipleViewModelCache cache;
            return (Mvx.TryResolve(out cache) ? cache.GetAndClear(request.ViewModelType) : null)
                ?? Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }

        /// <summary>A fragment's view model: from the request in its arguments, or of its own type when it owns its view model.</summary>
        public static void EnsureViewModel(Cirrious.MvvmCross.Droid.FullFragging.Fragments.IMvxFragmentView fragment, Bundle arguments)
        {
            if (fragment.ViewModel != null) return;
            var viewModel = Load(fragment, arguments?.GetString(FragmentRequestKey), fragment.GetType().GetCustomAttribute<MvxOwnedViewModelFragmentAttribute>(true) != null);
            if (viewModel != null) fragment.ViewModel = viewModel;
        }
    }

    /// <summary>An activity with a view model (loaded in OnCreate from its intent) and bindings; SetContentView binds the layout.</summary>
    public abstract class MvxActivity : Activity, IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        protected MvxActivity() { BindingContext = new MvxAndroidBindingContext(this, this); }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet() { }

        /// <summary>The fragments added to this activity.</summary>
        public IEnumerable<Fragment> Fragments { get { return FragmentManager.Fragments; } }

        public void RemoveFragment(Fragment fragment)
        {
            if (fragment.IsAdded) FragmentManager.BeginTransaction().Remove(fragment).CommitAllowingStateLoss();
        }

        public override void SetContentView(int layoutResID) { SetContentView(this.BindingInflate(layoutResID, null)); }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            OnViewCreate();
        }

        internal virtual void OnViewCreate()
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            if (ViewModel == null) ViewModel = MvxViewModelLoading.Load(this);
        }

        protected override void OnDestroy()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }
    }

    /// <summary>The launcher: shows its layout, runs the setup, then (on the UI loop) the first navigation.</summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId) { _resourceId = resourceId; }

        internal override void OnViewCreate()
        {
            Window.SetContentView(_resourceId);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            new Handler(Looper.MainLooper).Post(TriggerFirstNavigate);
        }

        protected virtual void TriggerFirstNavigate()
        {
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}

namespace Cirrious.MvvmCross.Droid.FullFragging
{
    /// <summary>The fragment creates the view model of its own type when nothing gives it one.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxOwnedViewModelFragmentAttribute : Attribute
    {
    }
}

namespace Cirrious.MvvmCross.Droid.FullFragging.Fragments
{
    public interface IMvxFragmentView : IMvxBindingContextOwner, IMvxView
    {
        object DataContext { get; set; }
    }

    /// <summary>A fragment with a view model (see MvxViewModelLoading) and bindings; BindingInflate binds to its view model.</summary>
    public class MvxFragment : Fragment, IMvxFragmentView, IMvxLayoutInflaterHolder
    {
        public MvxFragment() { BindingContext = new MvxAndroidBindingContext(null, this); }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Activity.ApplicationContext).EnsureInitialized();
            MvxViewModelLoading.EnsureViewModel(this, Arguments);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }

    /// <summary>A dialog fragment with a view model and bindings, as MvxFragment.</summary>
    public class MvxDialogFragment : DialogFragment, IMvxFragmentView, IMvxLayoutInflaterHolder
    {
        public MvxDialogFragment() { BindingContext = new MvxAndroidBindingContext(null, this); }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet() { }

        /// <summary>Makes sure the binding context and the view model exist before views are inflated.</summary>
        public void EnsureBindingContextSet(Bundle savedInstanceState)
        {
            if (BindingContext == null) BindingContext = new MvxAndroidBindingContext(Activity, this);
            MvxViewModelLoading.EnsureViewModel(this, Arguments);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Activity.ApplicationContext).EnsureInitialized();
            MvxViewModelLoading.EnsureViewModel(this, Arguments);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }
    }
}
