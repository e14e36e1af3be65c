/*
 * Hosts MvvmCross fragment views inside one Android activity and keeps its own navigation records
 * next to the FragmentManager back stack. Subclasses register fragment and view-model pairs from
 * RegisterFragments, which OnCreate calls; this fills a tag-keyed lookup, the list of handled
 * view-model types and a queue of presenter unregistrations that OnDestroy runs. Show sends a
 * request to ShowDialog or ShowFragment, and ShowFragment either pops back to an existing
 * navigation entry through BackToIndex or commits a new fragment in GoToView, recording which tag
 * each container shows. Back navigation pops entries, cleans up their view models and re-applies
 * the shared header's customization. OnSaveInstanceState and OnPostCreate persist and restore the
 * cached view-model states and the container-to-tag map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Parse.StringDictionary;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using MvvmCross.Plugins.Messenger;
using static System.String;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    public abstract class BaseCachingFragmentActivity : MvxActivity, IFragmentHost
    {
        /// <summary>
        /// Written to the saved-state bundle only while the submit flag is set, and also used as
        /// the back stack entry name that OnResume pops to.
        /// </summary>
        private const string SUBMIT_PRESSED = "SUBMIT_PRESSED";

        /// <summary>
        /// Bundle key under which ParseRequestParams looks for the serialized view-model request of
        /// a newly shown fragment.
        /// </summary>
        private const string ViewModelRequestKey = "__mvxViewModelRequest";
        /// <summary>
        /// Saved-state key for the JSON map from tag to view-model type written by
        /// OnSaveInstanceState and read by RestoreViewModelsFromBundle.
        /// </summary>
        private const string SavedFragmentTypesKey = "__mvxSavedFragmentTypes";
        private const string SavedCurrentFragmentsKey = "__mvxSavedCurrentFragments";

        /// <summary>
        /// View-model types this activity answers for; Show returns null for any other type so the
        /// caller can try elsewhere. Duplicates are appended when a type is registered twice.
        /// </summary>
        private readonly List<Type> _handledViewModels =
            new List<Type>();

        /// <summary>
        /// Presenter unregistrations queued at registration time and all run by UnregisterViews
        /// from OnDestroy; the list is never emptied.
        /// </summary>
        private readonly List<Action> _unregisterActions =
            new List<Action>();

        /// <summary>
        /// Tag to registration record. The first registration of a tag wins; later ones with the
        /// same tag are ignored.
        /// </summary>
        private readonly Dictionary<string, FragmentInfo> _lookup =
            new Dictionary<string, FragmentInfo>();

        /// <summary>
        /// Container view id to the tag currently shown in it. Replaced wholesale on restore, so it
        /// is not readonly.
        /// </summary>
        private Dictionary<int, string> _currentFragments
            = new Dictionary<int, string>();

        /// <summary>
        /// Tag of the most recent root fragment shown by GoToView; used as the container's tag when
        /// a back operation leaves no navigation entry.
        /// </summary>
        private string _currentRootTag = string.Empty;
        /// <summary>
        /// Set when a no-cache fragment is shown again in the container that already shows it;
        /// OnResume consumes it once and OnSaveInstanceState persists it.
        /// </summary>
        private bool _submitPressed = false;
        /// <summary>
        /// When true, GetShellCustomizationWithHamburger supplies a shell customization that
        /// overrides each navigation view model's own.
        /// </summary>
        protected bool IsHomeActivity = false;

        private IMessenger _messenger;
        private IErrorHandler _errorHandler;
        private IFragmentsPresenter _presenter;
        private IDeepLinkingService _deepLinkingService;
        private IGoogleTagManagerService _googleTagManagerService;

        private IHeaderViewModel _headerViewModel;

        /// <summary>
        /// Entry point used by NavigateAndClearHostHistory; each subclass decides how a request
        /// maps onto its containers.
        /// </summary>
        public abstract bool Show(Cirrious.MvvmCross.ViewModels.MvxViewModelRequest request, Android.OS.Bundle bundle);

        protected IErrorHandler ErrorHandler
        {
            // Resolved from the Mvx container on first access and reused afterwards, like the
            // other service properties below.
            get { return _errorHandler ?? (_errorHandler = Mvx.Resolve<IErrorHandler>()); }
        }

        /// <summary>
        /// True from OnStop until the next OnStart.
        /// </summary>
        public bool AppInBackground { get; private set; }

        protected override void OnStop()
        {
            AppInBackground = true;
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
            AppInBackground = false;
            // Published after base.OnStart on every start, including the first, once
            // AppInBackground is cleared.
            Messenger.Publish(new ResumeActivity(this));
        }

        protected IDeepLinkingService DeepLinkingService
        {
            get { return _deepLinkingService ?? (_deepLinkingService = Mvx.Resolve<IDeepLinkingService>()); }
        }

        protected IGoogleTagManagerService GoogleTagManagerService
        {
            get { return _googleTagManagerService ?? (_googleTagManagerService = Mvx.Resolve<IGoogleTagManagerService>()); }
        }

        protected IFragmentsPresenter Presenter
        {
            get { return _presenter ?? (_presenter = Mvx.Resolve<IFragmentsPresenter>()); }
        }

        public IMessenger Messenger
        {
            get { return _messenger ?? (_messenger = Mvx.Resolve<IMessenger>()); }
        }

        public override void OnUserInteraction()
        {
            // Every touch or key interaction is broadcast so other components can react to
            // activity from the user.
            Messenger.Publish(new UserInteracted(this));
        }

        protected IReadOnlyList<Type> HandledViewModels
        {
            get { return _handledViewModels; }
        }

        /// <summary>
        /// Hook for subclasses to call the RegisterFragment overloads; it runs before base.OnCreate
        /// so the lookup exists before any view is shown or restored.
        /// </summary>
        protected virtual void RegisterFragments(Bundle bundle)
        {
        }

        /// <summary>
        /// Static, so it is shared by every activity instance in the process; OnCreate only reads
        /// it.
        /// </summary>
        public static bool IsSetupInitialized { get; set; }

        /// <summary>
        /// Container view id that holds the fragment for the given view model; Close uses it to
        /// find the fragment to close.
        /// </summary>
        protected abstract int GetFragmentContainerId(IMvxViewModel viewModel);

        protected override void OnCreate(Bundle bundle)
        {
            // Restart runs whenever the flag is false, whether or not EnsureInitialized threw; the
            // exception is only logged.
            if (!IsSetupInitialized)
            {
                try
                {
                    var singleton = MvxAndroidSetupSingleton.EnsureSingletonAvailable(this.ApplicationContext);
                    singleton.EnsureInitialized();
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
                // Restart ends the process, so the registration and base.OnCreate that follow are
                // reached only when setup was already initialized.
                Restart();
            }
            RegisterFragments(bundle);
            base.OnCreate(bundle);
        }

        private void Restart()
        {
            // Schedules the app's own launch intent one millisecond ahead with an RTC alarm and
            // then exits the process with status 2, so the app comes back up as a fresh process.
            var intent = BaseContext.PackageManager.GetLaunchIntentForPackage(BaseContext.PackageName);
            var pending = PendingIntent.GetActivity(BaseContext, 0, intent, PendingIntentFlags.CancelCurrent);
            var alarm = (AlarmManager)BaseContext.GetSystemService(AlarmService);
            alarm.Set(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis() + 1, pending);
            Java.Lang.JavaSystem.Exit(2);
        }

        /// <summary>
        /// Builds a record for a tag; isRoot keeps the fragment off the back stack, noCachePlease
        /// forces a new fragment instance on every show, and clearBackStackOnArrival clears the
        /// back stack when it is shown.
        /// </summary>
        public virtual void RegisterFragment<TFragment, TViewModel>(string tag, bool isRoot, bool noCachePlease, bool clearBackStackOnArrival)
            where TFragment : IMvxFragmentView
            where TViewModel : IMvxViewModel

        {
            var fragInfo = new FragmentInfo(tag, typeof(TFragment), typeof(TViewModel), isRoot, noCachePlease, null, clearBackStackOnArrival);

            if (!_lookup.ContainsKey(tag))
                _lookup.Add(tag, fragInfo);
        }

        /// <summary>
        /// Dialog records are never root, always cached and carry the fragment type that hosts the
        /// dialog, which ShowDialog looks for among the live fragments.
        /// </summary>
        public virtual void RegisterDialogFragment<TFragment, TViewModel, TContainer>(string tag)
    where TFragment : MvxDialogFragment
    where TViewModel : IMvxDialogViewModel
    where TContainer : IMvxFragmentView
        {
            var fragInfo = new FragmentInfo(tag, typeof(TFragment), typeof(TViewModel), false, false, typeof(TContainer), false);

            if (!_lookup.ContainsKey(tag))
                _lookup.Add(tag, fragInfo);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // A fresh start has nothing to restore; only recreation after a save goes on.
            if (savedInstanceState == null)
                return;

            // Runs before the serializer check so cached fragments are re-linked even when no JSON
            // converter is registered.
            RestoreLookupFromSleep();

            IMvxJsonConverter serializer;

            if (!Mvx.TryResolve(out serializer))
            {
                return;
            }

            RestoreCurrentFragmentsFromBundle(serializer, savedInstanceState);
            RestoreViewModelsFromBundle(serializer, savedInstanceState);
        }

        /// <summary>
        /// Rebuilds every saved view model and puts it in the multiple view-model cache so
        /// recreated fragments can pick them up. Returns early when any of the converter, cache or
        /// loader services is missing, or when nothing was saved.
        /// </summary>
        protected virtual void RestoreViewModelsFromBundle(IMvxJsonConverter serializer, Bundle savedInstanceState)
        {
            IMvxSavedStateConverter converter;
            if (!Mvx.TryResolve(out converter))
            {
                return;
            }

            IMvxMultipleViewModelCache cache;
            if (!Mvx.TryResolve(out cache))
            {
                return;
            }

            IMvxViewModelLoader loader;
            if (!Mvx.TryResolve(out loader))
            {
                return;
            }

            var fragmentTypesString = savedInstanceState.GetString(SavedFragmentTypesKey);
            if (string.IsNullOrEmpty(fragmentTypesString))
                return;

            var fragTypes = serializer.DeserializeObject<Dictionary<string, Type>>(fragmentTypesString);

            foreach (var pair in fragTypes)
            {
                var savedState = savedInstanceState.GetBundle(pair.Key);

                // Entries whose saved state is empty are skipped, except a key containing
                // "ViewModels.HeaderViewModel", which is reloaded even with an empty state.
                if ((!pair.Key.Contains("ViewModels.HeaderViewModel")
                    && savedState.IsEmpty))
                {
                    continue;
                }

                var saved = converter.Read(savedState);

                // The request carries only the view-model type; the saved state read above
                // supplies the data through the loader.
                var request = MvxViewModelRequest.GetDefaultRequest(pair.Value);

                var viewModel = loader.LoadViewModel(request, saved);

                cache.Cache(viewModel);
            }
        }

        /// <summary>
        /// Replaces the container map only when the stored JSON is present and deserializes to a
        /// non-null dictionary; otherwise the existing map stays.
        /// </summary>
        protected virtual void RestoreCurrentFragmentsFromBundle(IMvxJsonConverter serializer, Bundle savedInstanceState)
        {

            string currentFragmentsStateSerialized = savedInstanceState.GetString(SavedCurrentFragmentsKey);
            if (string.IsNullOrEmpty(currentFragmentsStateSerialized))
                return;
            var currentFragmentsState = serializer.DeserializeObject<Dictionary<int, string>>(currentFragmentsStateSerialized);

            if (currentFragmentsState != null)
                _currentFragments = currentFragmentsState;
        }

        /// <summary>
        /// After recreation the FragmentManager brings back fragment instances on its own; each one
        /// is set as CachedFragment on every record with exactly its type, so several tags sharing
        /// one fragment type all point at the same instance.
        /// </summary>
        protected virtual void RestoreLookupFromSleep()
        {
            foreach (var frag in Fragments)
            {
                var fragmentType = frag.GetType();
                var lookupItems = _lookup.Where(x => x.Value.FragmentType == fragmentType);
                foreach (var lookupItem in lookupItems.Where(item => item.Value != null))
                {
                    lookupItem.Value.CachedFragment = frag;
                }
            }
        }

        /// <summary>
        /// Writes each cached fragment view's save state into a child bundle under its tag in
        /// outState and returns tag to view-model type. Returns null when no saved-state converter
        /// is registered, which makes OnSaveInstanceState skip both JSON keys.
        /// </summary>
        protected virtual Dictionary<string, Type> CreateFragmentTypesDictionary(Bundle outState)
        {
            IMvxSavedStateConverter converter;
            if (!Mvx.TryResolve(out converter))
            {
                return null;
            }

            var fragTypes = new Dictionary<string, Type>();

            foreach (var frag in _lookup)
            {
                // Records whose fragment was never created or was released on close have a null
                // CachedFragment and are left out.
                var fragmentView = frag.Value.CachedFragment as IMvxFragmentView;
                if (fragmentView == null)
                {
                    continue;
                }

                var saveState = ((IMvxView)fragmentView).CreateSaveStateBundle();
                var bundle = new Bundle();
                converter.Write(bundle, saveState);

                outState.PutBundle(frag.Key, bundle);
                fragTypes.Add(frag.Key, frag.Value.ViewModelType);
            }

            return fragTypes;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // With no registrations nothing is written; the submit flag and the base state are
            // still saved below.
            if (_lookup.Any())
            {
                var fragTypes = CreateFragmentTypesDictionary(outState);

                IMvxJsonConverter serializer;
                if (fragTypes != null && Mvx.TryResolve(out serializer))
                {
                    var fragTypesLookupSerialized = serializer.SerializeObject(fragTypes);
                    outState.PutString(SavedFragmentTypesKey, fragTypesLookupSerialized);


                    // The container map is saved only together with the type map, so a restore
                    // either finds both or neither.
                    fragTypesLookupSerialized = serializer.SerializeObject(_currentFragments);
                    outState.PutString(SavedCurrentFragmentsKey, fragTypesLookupSerialized);
                }
            }

            if (_submitPressed)
            {
                outState.PutBoolean(SUBMIT_PRESSED, _submitPressed);
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Pops the entry named SUBMIT_PRESSED and everything above it, then clears the flag so
            // this runs once per flagged show.
            if (_submitPressed)
            {
                FragmentManager.PopBackStackImmediate(SUBMIT_PRESSED, PopBackStackFlags.Inclusive);
                _submitPressed = false;
            }
        }

        /// <summary>
        /// Queues the presenter unregistration for later instead of running it, so the host stays
        /// registered until OnDestroy.
        /// </summary>
        private void PrepareUnregisterFragment<TFragment, TViewModel>()
        where TFragment : IMvxFragmentView
        where TViewModel : IMvxViewModel
        {
            _unregisterActions.Add(() => Presenter.UnRegisterViewModelAtHost<TViewModel>());
        }


        /// <summary>
        /// Web views are registered with noCache set, so each show builds a new fragment instance.
        /// </summary>
        protected virtual void RegisterWebView<TFragment, TViewModel>(Android.OS.Bundle args, bool clearBackStackOnArrival = false)
            where TFragment : IMvxFragmentView
            where TViewModel : IMvxViewModel
        {
            RegisterFragment<TFragment, TViewModel>(args, true, clearBackStackOnArrival);
        }

        /// <summary>
        /// Registers this activity as the presenter's host for the view model, then records the
        /// pair under the view model's tag as a non-root entry and queues its unregistration. The
        /// lookup ignores a repeated tag, but the presenter call and the handled list still run.
        /// </summary>
        protected virtual void RegisterFragment<TFragment, TViewModel>(Android.OS.Bundle args, bool noCache = false, bool clearBackStackOnArrival = false)
    where TFragment : IMvxFragmentView
    where TViewModel : IMvxViewModel
        {
            Presenter.RegisterViewModelAtHost<TViewModel>(this);
            RegisterFragment<TFragment, TViewModel>(typeof(TViewModel).GetTagName(), false, noCache, clearBackStackOnArrival);
            _handledViewModels.Add(typeof(TViewModel));

            PrepareUnregisterFragment<TFragment, TViewModel>();
        }

        /// <summary>
        /// With manualUnregistration set, no unregistration is queued and the caller must
        /// unregister the view model at the presenter itself.
        /// </summary>
        protected virtual void RegisterDialogFragment<TFragment, TViewModel, TContainer>(Android.OS.Bundle args, bool manualUnregistration = false)
    where TFragment : MvxDialogFragment
    where TViewModel : IMvxDialogViewModel
    where TContainer : IMvxFragmentView
        {
            Presenter.RegisterViewModelAtHost<TViewModel>(this);
            RegisterDialogFragment<TFragment, TViewModel, TContainer>(typeof(TViewModel).GetTagName());
            _handledViewModels.Add(typeof(TViewModel));

            if (!manualUnregistration)
                PrepareUnregisterFragment<TFragment, TViewModel>();
        }

        /// <summary>
        /// Returns null when the type is not handled, true once it has been shown. Dialog view
        /// models go to ShowDialog and ignore contentId and addToBackStack; all others are shown by
        /// tag in the given container.
        /// </summary>
        protected virtual bool? Show(MvxViewModelRequest request, Bundle bundle, int contentId, bool addToBackStack = true)
        {
            if (!HandledViewModels.Contains(request.ViewModelType))
                return null;

            if (typeof(IMvxDialogViewModel).IsAssignableFrom(request.ViewModelType))
            {
                ShowDialog(request, bundle);
            }
            else
            {
                ShowFragment(request.ViewModelType.GetTagName(), contentId, bundle, addToBackStack);
            }
            return true;
        }

        protected virtual void ShowDialog(MvxViewModelRequest request, Android.OS.Bundle bundle)
        {
            var tag = request.ViewModelType.GetTagName();

            FragmentInfo fragInfo;
            _lookup.TryGetValue(tag, out fragInfo);
            if (fragInfo == null)
                throw new MvxException("Could not find tag: {0} in cache, you need to register it first.", tag);

            // The host is found by exact runtime type among the live fragments, so the dialog is
            // shown through the host's FragmentManager and not the activity's.
            var currentFragment = GetCurrentFragmentInstance(fragInfo.ContainerViewType);
            if (currentFragment == null)
                throw new MvxException("Could not find {0} dialog host.", fragInfo.ContainerViewType);

            // A new dialog instance is created on every call through a parameterless constructor,
            // whether or not one is already showing.
            var dialogfragment = Activator.CreateInstance(fragInfo.FragmentType) as MvxDialogFragment;
            if (dialogfragment == null)
                throw new MvxException("Could not instanciate {0} fragment.", fragInfo.FragmentType);

            // A dialog already shown under this tag gets a freshly constructed and started view
            // model before the new instance is shown on top of it.
            var prevDialogFragment = (MvxDialogFragment)currentFragment.FragmentManager.FindFragmentByTag(tag);
            if (prevDialogFragment != null)
            {
                var containerVm = (IMvxDialogViewModel)Mvx.IocConstruct(request.ViewModelType);
                prevDialogFragment.ViewModel = containerVm;
                containerVm.Start();
            }

            dialogfragment.Arguments = bundle;
            dialogfragment.Show(currentFragment.FragmentManager, tag);
        }

        protected virtual Fragment GetCurrentFragmentInstance(Type viewType)
        {
            // Compares exact types, so a fragment of a derived type does not match.
            return Fragments.FirstOrDefault(x => x.GetType() == viewType);
        }

        protected virtual TView GetCurrentFragmentInstance<TView>() where TView : Fragment
        {
            return (TView)Fragments.FirstOrDefault(x => x.GetType() == typeof(TView));
        }

        /// <summary>
        /// Throws MvxException for an unregistered tag. A cached fragment already shown in the
        /// container is left as is; a no-cache one is shown again with the submit flag set. If the
        /// view model is a navigation entry above the bottom of the back stack, navigation pops
        /// back to it; otherwise a new transaction adds the fragment.
        /// </summary>
        protected virtual void ShowFragment(string tag, int contentId, Bundle bundle = null, bool addToBackStack = true)
        {
            FragmentInfo fragInfo;
            _lookup.TryGetValue(tag, out fragInfo);
            if (fragInfo == null)
                throw new MvxException("Could not find tag: {0} in cache, you need to register it first.", tag);

            var alreadyShowing = IsContentIdCurrentlyShowingFragmentWithTag(contentId, tag);

            if (!fragInfo.NoCachePlease)
            {
                string currentlyShowingFragmentWithTag = null;
                _currentFragments.TryGetValue(contentId, out currentlyShowingFragmentWithTag);

                if (alreadyShowing)
                    return;
            }
            var fragmentIndex = GetViewIndexInBackStackEntry(fragInfo.ViewModelType);

            if (alreadyShowing)
            {
                // ClearBackStackOnArrival is set on the shared record and stays set, so every
                // later show of this tag also clears the back stack.
                _submitPressed = true;
                fragInfo.ClearBackStackOnArrival = true;
            }




            // Index 0 is the bottom navigation entry; it is not popped to but re-added through
            // GoToView with state loss allowed.
            if (fragmentIndex.HasValue && fragmentIndex.Value != 0)
            {
                // The fragmaent we want to navigate to is already in the BackStack
                // The Fragment is fetched from cache and is not recreated.
                BackToIndex(fragmentIndex.Value, false);
            }
            else
            {
                // Example: the target is the bottom navigation entry, the index is 0, so GoToView
                // clears the whole back stack and commits with CommitAllowingStateLoss.
                var allowingStateLoss = fragmentIndex.HasValue && fragmentIndex.Value == 0;
                GoToView(tag, contentId, bundle, addToBackStack, fragInfo, allowingStateLoss);
            }
        }

        /// <summary>
        /// Builds and commits one transaction: hooks, container bookkeeping, fragment reuse or
        /// creation, optional back stack entry, optional back stack clearing, then runs it at once
        /// and notifies the view model and header.
        /// </summary>
        private void GoToView(string tag, int contentId, Bundle bundle, bool addToBackStack, FragmentInfo fragInfo, bool allowingStateLoss)
        {
            var transaction = FragmentManager.BeginTransaction();

            OnBeforeFragmentChanging(tag, transaction);

            // Only reports the fragment in the container to OnBeforeFragmentRemove and forgets the
            // container's tag; whatever is removed from the transaction is up to that hook.
            RemoveFragmentIfShowing(transaction, contentId);

            fragInfo.ContentId = contentId;

            if (fragInfo.CachedFragment == null || fragInfo.NoCachePlease)
            {
                // The bundle becomes the arguments only of a newly created fragment; a reused
                // cached fragment keeps the arguments it was created with.
                fragInfo.CachedFragment = Fragment.Instantiate(this, Java.Lang.Class.FromType(fragInfo.FragmentType).Name, bundle);
            }

            OnFragmentChanging(tag, transaction);

            transaction.Add(fragInfo.ContentId, fragInfo.CachedFragment, fragInfo.Tag);

            // The back stack entry is named after the fragment's class name, which is how the
            // back-navigation methods map entries back to records through FragmentType.Name.
            if (!fragInfo.IsRootFrag & addToBackStack)
            {
                transaction.AddToBackStack(fragInfo.CachedFragment.GetType().Name);
            }

            if (fragInfo.IsRootFrag)
                _currentRootTag = fragInfo.Tag;

            _currentFragments[contentId] = fragInfo.Tag;

            // Both clears pop the existing back stack immediately, before this transaction
            // commits, so the new fragment is added on an empty stack.
            if (fragInfo.ClearBackStackOnArrival)
                ClearBackStack();

            if (allowingStateLoss)
            {
                ClearBackStack();
                transaction.CommitAllowingStateLoss();
            }
            else
            {
                transaction.Commit();
            }

            // Runs the commit at once so the fragment is attached before its view model receives
            // OnNavigatedTo and the header is updated.
            FragmentManager.ExecutePendingTransactions();
            OnNavigatedTo(fragInfo.CachedFragment as IMvxView, bundle);
            PrepareHeaderFor(fragInfo.CachedFragment as IMvxView);
        }

        /// <summary>
        /// Returns 0 for an empty back stack; otherwise the container recorded for the record whose
        /// fragment class name equals the top entry's name. First throws if no record matches.
        /// </summary>
        protected virtual int GetCurrentFragmentContainerId()
        {
            var count = FragmentManager.BackStackEntryCount;
            if (count == 0)
                return 0;

            var fragmentEntry = FragmentManager.GetBackStackEntryAt(count - 1);
            var tag = fragmentEntry.Name;
            var fragInfoPair = _lookup.First(l => l.Value.FragmentType.Name == tag);
            var fragInfo = fragInfoPair.Value;
            return fragInfo.ContentId;
        }

        #region Back navigation

        /// <summary>
        /// Dialog view models are cleaned up, their cached fragment released and the dialog
        /// dismissed, returning true. For any other view model the fragment in its container is
        /// closed through CloseCurrentFragment.
        /// </summary>
        public async virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            var dialogViewModel = viewModel as IMvxDialogViewModel;
            if (dialogViewModel != null)
            {
                var tag = viewModel.GetType().GetTagName();
                dialogViewModel.CleanUp();


                FragmentInfo fragInfo;
                _lookup.TryGetValue(tag, out fragInfo);
                if (fragInfo != null && fragInfo.CachedFragment != null)
                    fragInfo.CachedFragment = null;

                var fragment = FragmentManager.FindFragmentByTag(tag) as MvxDialogFragment;
                if (fragment != null)
                    fragment.Dismiss();
                return true;
            }

            // With an empty back stack the task is moved to the background and the method still
            // goes on to look up the container.
            if (FragmentManager.BackStackEntryCount == 0)
                MoveTaskToBack(true);

            var currentFragment = FragmentManager.FindFragmentById(GetFragmentContainerId(viewModel)) as MvxFragment;
            if (currentFragment != null)
            {
                // The fragment that owns the viewModel is backstacked
                await CloseCurrentFragment(GetFragmentContainerId(viewModel));
                // Returns true once CloseCurrentFragment has run, whatever that call returned.
                return true;
            }


            return false;
        }

        /// <summary>
        /// index counts only back stack entries whose view model implements INavigationViewModel,
        /// the same numbering GetViewIndexInBackStackEntry returns. Non-inclusive keeps the target
        /// entry on top; inclusive pops it too. Any failure, such as an index past the list, goes
        /// to the error handler.
        /// </summary>
        public virtual void BackToIndex(int index, bool inclusive = true)
        {
            try
            {
                var numberOfFragments = FragmentManager.BackStackEntryCount;
                if (numberOfFragments == 0)
                    return;

                // Each entry is mapped to its record by fragment class name; First throws for an
                // unregistered name, which the outer catch handles.
                var fragmentInfos =
                    Enumerable.Range(0, numberOfFragments)
                      .Select(x => FragmentManager.GetBackStackEntryAt(x))
                      .Select(
                          x => new { Entry = x, FragInfo = _lookup.First(l => l.Value.FragmentType.Name == x.Name) })
                      .Select(x => new { x.FragInfo, x.Entry.Id })
                      .Select(x => new { FragInfo = x.FragInfo.Value, x.Id })
                      .Where(x => typeof(INavigationViewModel).IsAssignableFrom(x.FragInfo.ViewModelType))
                      .Select(x => new { EntryId = x.Id, x.FragInfo.ViewModelType, x.FragInfo.CachedFragment, x.FragInfo.Tag, x.FragInfo.ContentId})
                      .Select(x => new { x.EntryId, x.Tag, x.ContentId, x.CachedFragment })
                      .ToList();

                if (!fragmentInfos.Any())
                    return;

                // Collected before the pop, only from the navigation entries being popped.
                var viewModelsToClean = fragmentInfos
                                        .Skip(inclusive ? index : index + 1)
                                        .Select(x => x.CachedFragment)
                                        .Where(x => x != null)
                                        .OfType<IMvxView>()
                                        .Select(x => x.ViewModel)
                                        .OfType<ICleanableViewModel>()
                                        .ToList();


                // Example: navigation entries A, B, C, D with index 1 non-inclusive clean C and D
                // and pop everything above B; inclusive also cleans and pops B.
                var id = fragmentInfos[index].EntryId;

                try
                {
                    FragmentManager.PopBackStackImmediate(id, inclusive ? PopBackStackFlags.Inclusive : 0);
                }
                catch (Java.Lang.IllegalStateException e)
                {
                    // A pop refused by the FragmentManager is logged, and the cleanup and
                    // bookkeeping below still run.
                    Logger.LogError(e);
                }

                viewModelsToClean
                            .ForEach(x => x.CleanUp());


                // The entry left on top becomes the current tag for its container, and the header
                // follows it: the target entry, or, when it was popped too, the entry below it (the
                // last root when none is left).
                var shown = inclusive ? index - 1 : index;
                // Example: inclusive with index 0 gives shown -1, so the container falls back to
                // the last root tag.
                _currentFragments[fragmentInfos[index].ContentId] = shown >= 0 ? fragmentInfos[shown].Tag : _currentRootTag;
                PrepareHeaderFor(fragmentInfos[index].ContentId);
            }
            catch (Exception e)
            {
                ErrorHandler.HandleSafely(e);
            }
        }

        /// <summary>
        /// Passes an index computed from the raw entry count to BackToIndex, which pops inclusively
        /// in its filtered numbering. Example: five entries, all navigation ones, and numberOfTimes
        /// 2 give index 3, removing entries 3 and 4; when numberOfTimes is at least the count,
        /// index 0 removes all.
        /// </summary>
        public void GoBack(int numberOfTimes)
        {
            var entryCount = FragmentManager.BackStackEntryCount;
            int indexOfBackStackEntry = entryCount > numberOfTimes ? entryCount - numberOfTimes : 0;
            if (entryCount > 0)
                BackToIndex(indexOfBackStackEntry);
            else
                BackToRoot();
        }

        public virtual void BackToRoot()
        {
            // Pops every navigation entry, then closes the activity.
            BackToIndex(0);
            Finish();
        }

        /// <summary>
        /// Pops down to the bottom raw entry, removing it too when inclusive. The view models to
        /// clean are collected first from every raw entry in range, navigation or not; an
        /// unregistered entry name makes First throw before anything is popped. The container map
        /// is not touched.
        /// </summary>
        public void ClearBackStack(bool inclusive = true)
        {
            var count = FragmentManager.BackStackEntryCount;

            if (count == 0)
                return;

            var firstNavigationFragment = FragmentManager.GetBackStackEntryAt(0);


            var viewModelsToClean = Enumerable.Range(0, count)
                                              .Skip(inclusive ? 0 : 1)
                                              .Select(x => FragmentManager.GetBackStackEntryAt(x))
                                              .Select(
                                                  x =>
                                                  _lookup.First(l => l.Value.FragmentType.Name == x.Name).Value
                                                         .CachedFragment)
                                              .OfType<IMvxView>()
                                              .Select(x => x.ViewModel)
                                              .OfType<ICleanableViewModel>()
                                              .ToList();

            try
            {
                FragmentManager.PopBackStackImmediate(firstNavigationFragment.Id,
                    inclusive ? PopBackStackFlags.Inclusive : 0);
            }
            catch (Java.Lang.IllegalStateException)
            {
            }
            // Cleanup runs even when the pop threw IllegalStateException, which is ignored.
            viewModelsToClean.ForEach(x => x.CleanUp());
        }
        #endregion

        public virtual void NavigateAndClearHostHistory(Type viewModel, object parameters)
        {
            // Keeps the bottom entry and removes everything above it before showing the new view
            // model.
            ClearBackStack(false);

            // The parameters object is flattened into a string property dictionary for the
            // request; the presentation bundle is empty.
            Show(new MvxViewModelRequest(viewModel,
                new MvxBundle(parameters.ToSimplePropertyDictionary()),
                new MvxBundle(),
                MvxRequestedBy.Unknown),
                new Bundle());
        }

        public virtual void NavigateAndClearHostHistory(Type viewModel)
        {
            ClearBackStack(false);

            Show(new MvxViewModelRequest(viewModel,
                new MvxBundle(),
                new MvxBundle(),
                MvxRequestedBy.Unknown),
                new Bundle());
        }

        /// <summary>
        /// Pops back so the view model's navigation entry is on top. Returns true even when the
        /// view model is not on the back stack and nothing is popped.
        /// </summary>
        public virtual Task<bool> BackToView(Type viewModel)
        {
            var currentIndex = GetViewIndexInBackStackEntry(viewModel);

            if (currentIndex != null)
                BackToIndex(currentIndex.Value, false);

            return Task.FromResult(true);

        }

        protected virtual IMvxViewModel GetCurrentFragmentViewModel()
        {
            var target = GetCurrentFragmentView();
            if (target != null)
                return target.ViewModel;
            return null;
        }
        /// <summary>
        /// index is a raw back stack position; out of range, including an empty stack, gives null.
        /// The fragment is found by matching its class name with the entry name.
        /// </summary>
        protected virtual IMvxView GetCurrentFragmentViewAt(int index)
        {
            var count = FragmentManager.BackStackEntryCount;
            if (count == 0 || index >= count)
                return null;
            var fragmentEntry = FragmentManager.GetBackStackEntryAt(index);

            var target =
                Fragments.FirstOrDefault(x => x.GetType().Name == fragmentEntry.Name)
                   as IMvxView;
            return target;
        }

        /// <summary>
        /// Top of the back stack; with no entries count - 1 is -1 and GetCurrentFragmentViewAt
        /// returns null because the count is 0.
        /// </summary>
        public virtual IMvxView GetCurrentFragmentView()
        {
            var count = FragmentManager.BackStackEntryCount;

            return GetCurrentFragmentViewAt(count - 1);
        }

        /// <summary>
        /// Returns true for an empty back stack or once the top entry is popped. A navigation view
        /// model can veto the pop from OnNavigatingFromAsync; a veto or an exception returns false
        /// and leaves everything as is.
        /// </summary>
        protected virtual async Task<bool> CloseCurrentFragment(int contentId)
        {
            var count = FragmentManager.BackStackEntryCount;

            if (count == 0)
                return true;

            var currentFragmentViewModel = GetCurrentFragmentViewModel();

            var vm = currentFragmentViewModel as INavigationViewModel;
            if (vm != null)
            {
                try
                {
                    var navigate = await vm.OnNavigatingFromAsync();
                    if (!navigate)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    IErrorHandler handler;
                    if (Mvx.TryResolve(out handler))
                    {
                        // The exception goes to the error handler only when one is registered; it
                        // is never rethrown.
                        handler.Handle(ex);
                    }
                    return false;
                }
            }

            if (count == 1)
            {
                // With one entry the container falls back to the last root tag after the pop.
                var targetFragmentTypeName = _currentRootTag;
                FragmentManager.PopBackStackImmediate();
                _currentFragments.Remove(contentId);
                _currentFragments[contentId] = targetFragmentTypeName;
            }
            else
            {
                var entry = FragmentManager.GetBackStackEntryAt(count - 2);
                var previousFragment = GetCurrentFragmentViewAt(count - 2);
                // The container maps to the tag the fragment below was shown under, as ShowFragment
                // compares it, not to the entry name, which is the fragment class name.
                var targetFragmentTypeName = _lookup.FirstOrDefault(l => ReferenceEquals(l.Value.CachedFragment, previousFragment)).Key ?? entry.Name;

                var transaction = FragmentManager.BeginTransaction();


                // The transaction is committed after the pop; it holds only what the
                // OnFragmentChanging hook added to it.
                OnFragmentChanging(currentFragmentViewModel.GetTagName(), transaction);

                // Popped at once: the uncovered view model told below may close itself (a log-in
                // that finds the user logged in), and that close must see this one done.
                FragmentManager.PopBackStackImmediate();
                transaction.Commit();
                _currentFragments.Remove(contentId);
                _currentFragments[contentId] = targetFragmentTypeName;

                // No bundle is passed, so the uncovered view model's OnNavigatedTo receives an
                // empty parameter dictionary.
                OnNavigatedTo(previousFragment);
                PrepareHeaderFor(previousFragment.ViewModel as INavigationViewModel);

                // A screen-name event is pushed for the uncovered view model's type.
                GoogleTagManagerService.PushScreenNameEventForFireAndForget(previousFragment.ViewModel.GetType());
            }

            // The closed view model is cleaned up and its cached fragment handed to RemoveFragment
            // and dropped, so the next show of this tag creates a new instance.
            if (currentFragmentViewModel != null)
            {
                var tag = currentFragmentViewModel.GetTagName();
                var icvm = currentFragmentViewModel as ICleanableViewModel;
                if (icvm != null)
                    icvm.CleanUp();

                FragmentInfo fragInfo;
                _lookup.TryGetValue(tag, out fragInfo);
                if (fragInfo != null && fragInfo.CachedFragment != null)
                {
                    RemoveFragment(fragInfo.CachedFragment);
                    fragInfo.CachedFragment = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Only views whose view model implements INavigationViewModel are notified; the parameters
        /// come from the bundle through ParseRequestParams.
        /// </summary>
        private void OnNavigatedTo(IMvxView view, Bundle bundle = null)
        {
            if (view == null)
            {
                return;
            }

            var model = view.ViewModel as INavigationViewModel;

            if (model == null)
            {
                return;
            }

            var param = ParseRequestParams(bundle);

            model.OnNavigatedTo(param);
        }


        /// <summary>
        /// Reads the serialized request under the view-model request key, deserializes it with the
        /// navigation serializer into a string dictionary and parses its "Params" entry into
        /// name-value pairs. A null bundle, absent key, null result or any exception gives an empty
        /// dictionary.
        /// </summary>
        private IDictionary<string, string> ParseRequestParams(Bundle bundle)
        {
            IDictionary<string, string> param = new Dictionary<string, string>();

            if (bundle == null)
                return param;

            try
            {
                var vmReq = bundle.GetString(ViewModelRequestKey);
                if (vmReq == null)
                    return param;

                var cirriousServices = Mvx.Resolve<IMvxNavigationSerializer>();

                var request = cirriousServices.Serializer.DeserializeObject<Dictionary<string, string>>(vmReq);
                if (request == null)
                    return param;

                var requestBundle = new MvxBundle(request);

                var parser = new MvxStringDictionaryParser();

                param = parser.Parse(requestBundle.Data["Params"]);
            }
            catch (Exception)
            {
                // if we can't request the param, we work with an empty parameter dictionary
            }

            return param;
        }

        /// <summary>
        /// Container id to shown tag to record to cached fragment; returns quietly when the
        /// container or tag is unknown.
        /// </summary>
        private void PrepareHeaderFor(int contentId)
        {
            string currentlyShowingFragmentWithTag;
            if (!_currentFragments.TryGetValue(contentId, out currentlyShowingFragmentWithTag))
                return;

            FragmentInfo currentFragmentInfo;
            if (!_lookup.TryGetValue(currentlyShowingFragmentWithTag, out currentFragmentInfo))
                return;

            PrepareHeaderFor(currentFragmentInfo.CachedFragment as IMvxView);
        }

        protected void PrepareHeaderFor(IMvxView view)
        {
            if (view == null)
            {
                return;
            }

            PrepareHeaderFor(view.ViewModel as INavigationViewModel);
            return;
        }

        /// <summary>
        /// Loads the header view model through the locator the first time and keeps it in the
        /// field; if loading fails it is retried on later calls. The home activity's customization
        /// takes precedence over the view model's own.
        /// </summary>
        protected void PrepareHeaderFor(INavigationViewModel navigationViewModel)
        {
            if (navigationViewModel == null)
            {
                return;
            }

            IMvxViewModelLocator locator;
            if (!Mvx.TryResolve(out locator))
                return;

            if (_headerViewModel == null)
            {
                _headerViewModel = locator.Load(typeof(IHeaderViewModel), null, null) as IHeaderViewModel;
            }

            if (_headerViewModel == null)
                return;

            var shellCustomization = GetShellCustomizationWithHamburger() ?? navigationViewModel.ShellCustomization;

            PrepareHeaderFor(_headerViewModel, shellCustomization);
        }

        private void PrepareHeaderFor(IHeaderViewModel headerViewModel, ShellCustomization shellCustomization)
        {
            headerViewModel.ApplyCustomization(shellCustomization);
        }

        public ShellCustomization GetShellCustomizationWithHamburger()
        {
            // A new instance is created on each call. Non-home activities get null. The account
            // button of the home opens the account (or the log-in), as the root view model's own
            // shell says; it does not close the home.
            if (IsHomeActivity)
                return new ShellCustomization(true, false, false, true, false, false, false, null, false, false, false, false, false);
            else
                return null;
        }

        #region IFragmentHost implementation
        /// <summary>
        /// Returns the position of the view model's entry among navigation entries only, or null
        /// when it is absent or its view model does not implement INavigationViewModel. Example:
        /// back stack A (navigation), B (not), C (navigation) and target C give 1. IndexOf on the
        /// null from FirstOrDefault yields -1, which maps to null.
        /// </summary>
        private int? GetViewIndexInBackStackEntry(Type viewModel)
        {
            var backStackIndexOfView = -1;

            var navigationEntries =
                Enumerable.Range(0, FragmentManager.BackStackEntryCount)
                          .Select(index => new { Index = index, Entry = FragmentManager.GetBackStackEntryAt(index) })
                          .Select(x => new { x.Index, x.Entry, FragInfo = _lookup.First(l => l.Value.FragmentType.Name == x.Entry.Name) })
                          .Select(x => new { x.Index, x.Entry, x.FragInfo, IsDestination = x.FragInfo.Value.ViewModelType == viewModel })
                          .Where(x => typeof(INavigationViewModel).IsAssignableFrom(x.FragInfo.Value.ViewModelType))
                          .ToList();

            var destinationIndex = navigationEntries.IndexOf(navigationEntries.FirstOrDefault(x => x.IsDestination));

            return destinationIndex == backStackIndexOfView
                       ? (int?)null
                       : destinationIndex;
        }

        /// <summary>
        /// An unknown container yields a null tag, so the result is false for any non-null tag.
        /// </summary>
        protected virtual bool IsContentIdCurrentlyShowingFragmentWithTag(int contentId, string tag)
        {
            string currentlyShowingFragmentWithTag;
            _currentFragments.TryGetValue(contentId, out currentlyShowingFragmentWithTag);
            return currentlyShowingFragmentWithTag == tag;
        }


        protected virtual void RemoveFragmentIfShowing(FragmentTransaction ft, int contentId)
        {
            var fragment = FragmentManager.FindFragmentById(contentId);
            if (fragment == null)
                return;

            OnBeforeFragmentRemove(fragment.GetType().Name, ft);
            _currentFragments.Remove(contentId);
        }
        #endregion

        protected override void OnDestroy()
        {
            // Runs the queued presenter unregistrations before the base class tears the activity
            // down.
            UnregisterViews();
            base.OnDestroy();
        }

        protected virtual void UnregisterViews()
        {
            foreach (var unregisterAction in _unregisterActions)
            {
                unregisterAction();
            }
        }

        /// <summary>
        /// Hook called with the fragment's class name while its container is being replaced in
        /// GoToView.
        /// </summary>
        protected virtual void OnBeforeFragmentRemove(string tag, FragmentTransaction transaction)
        {
        }

        /// <summary>
        /// Hook called at the start of GoToView, before the container's current fragment is
        /// handled.
        /// </summary>
        protected virtual void OnBeforeFragmentChanging(string tag, FragmentTransaction transaction)
        {
        }

        /// <summary>
        /// Hook called with the new tag after the fragment instance is ready and before it is
        /// added, and with the closed view model's tag in CloseCurrentFragment.
        /// </summary>
        protected virtual void OnFragmentChanging(string tag, FragmentTransaction transaction)
        {
        }

        /// <summary>
        /// Registration record for one tag. Tag, types and root and cache flags are fixed at
        /// registration; CachedFragment, ContentId and ClearBackStackOnArrival change while
        /// navigating.
        /// </summary>
        protected class FragmentInfo
        {
            public FragmentInfo(string tag, Type fragmentType, Type viewModelType, bool isRoot, bool noCachePlease, Type containerViewType, bool clearBackStackOnArrival)
            {
                Tag = tag;
                FragmentType = fragmentType;
                ViewModelType = viewModelType;
                IsRootFrag = isRoot;
                NoCachePlease = noCachePlease;
                ContainerViewType = containerViewType;
                ClearBackStackOnArrival = clearBackStackOnArrival;
            }

            public string Tag { get; private set; }
            public Type FragmentType { get; private set; }
            public Type ViewModelType { get; private set; }
            /// <summary>
            /// Set when shown or restored after recreation, cleared when the fragment or dialog is
            /// closed; null means the next show creates a new instance.
            /// </summary>
            public Fragment CachedFragment { get; set; }
            /// <summary>
            /// Container id from the last GoToView; 0 until the record has been shown that way.
            /// </summary>
            public int ContentId { get; set; }
            public bool IsRootFrag { get; private set; }
            public bool NoCachePlease { get; private set; }
            /// <summary>
            /// Host fragment type for dialogs; null for ordinary fragments.
            /// </summary>
            public Type ContainerViewType { get; private set; }
            public bool ClearBackStackOnArrival { get; set; }
        }
    }
}
