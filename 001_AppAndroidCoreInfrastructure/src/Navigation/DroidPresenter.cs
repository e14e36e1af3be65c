using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.AppAndroid.Core.Infrastructure;
using MvvmCross.Plugins.Messenger;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    /// <summary>
    /// The app's presenter. A view model registered at a fragment host is shown by that host, with
    /// the request in the fragment's arguments; a global view model with no host yet is shown inside
    /// a GlobalActivity (the global presenter's indirection); any other starts its own activity.
    /// Presentation hints go to the host of the view model they name, else to the top activity.
    /// The launcher shows the start-up view model itself: the first navigation, asked from it, opens
    /// the app's root view model. A back asked by a view model (the header's back and close) goes to
    /// the top activity: its own back handling, a close closing its scope, else the back key's.
    /// </summary>
    public class DroidPresenter : MvxAndroidViewPresenter, IFragmentsPresenter
    {
        private const string ViewModelRequestKey = "__mvxViewModelRequest";

        private readonly Dictionary<Type, IFragmentHost> _hosts = new Dictionary<Type, IFragmentHost>();
        private readonly IDroidGlobalPresenter _globalPresenter;
        private readonly IRootViewModelLocator _rootViewModelLocator;

        public DroidPresenter(IDroidGlobalPresenter globalPresenter, IRootViewModelLocator rootViewModelLocator)
        {
            _globalPresenter = globalPresenter;
            _rootViewModelLocator = rootViewModelLocator;
            Mvx.Resolve<IMessenger>().SubscribeOnMainThread<BackRequested>(Back, MvxReference.Strong);
        }

        private void Back(BackRequested message)
        {
            var handler = Activity as IBackHandlerView;
            if (handler != null)
                handler.HandleBack(message.IsClosingTransaction);
            else
                Activity?.OnBackPressed();
        }

        public void RegisterViewModelAtHost<TViewModel>(IFragmentHost host) where TViewModel : IMvxViewModel
        {
            _hosts[typeof(TViewModel)] = host;
        }

        public void UnRegisterViewModelAtHost<TViewModel>() where TViewModel : IMvxViewModel
        {
            _hosts.Remove(typeof(TViewModel));
        }

        private IFragmentHost HostOf(Type viewModelType)
        {
            IFragmentHost host;
            return viewModelType != null && _hosts.TryGetValue(viewModelType, out host) ? host : Activity as IFragmentHost;
        }

        public override void Show(MvxViewModelRequest request)
        {
            if (Activity is MvxSplashScreenActivity)
            {
                // The root screen is opened once: a link followed while the app runs brings back the one
                // already open (the screens above it closed), which takes the link as it resumes.
                var root = MvxViewModelRequest.GetDefaultRequest(_rootViewModelLocator.GetRootViewModelType());
                base.Show(CreateIntentForRequest(root).AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop));
                return;
            }

            IFragmentHost host;
            if (_hosts.TryGetValue(request.ViewModelType, out host))
            {
                var bundle = new Bundle();
                bundle.PutString(ViewModelRequestKey, Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(request));
                host.Show(request, bundle);
            }
            else if (!_globalPresenter.IsGlobalActivy && _globalPresenter.CanHandleShow(request))
                base.Show(_globalPresenter.CreateIndirection(request));
            else
                base.Show(request);
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
            var close = hint as MvxClosePresentationHint;
            var backTo = hint as BackToViewModelPresentationHint;
            var navigate = hint as NavigateAndClearHistoryPresentationHint;
            IFragmentHost host;
            if (close != null)
            {
                // A view model registered under its interface (ILoginViewModel) is closed by that host too.
                host = _hosts.TryGetValue(close.ViewModelToClose.GetType(), out host) ? host
                    : _hosts.Where(h => h.Key.IsInstanceOfType(close.ViewModelToClose)).Select(h => h.Value).FirstOrDefault();
                if (host != null)
                    host.Close(close.ViewModelToClose);
                else
                    base.Close(close.ViewModelToClose);
            }
            else if (hint is BackToRootPresentationHint)
                HostOf(null)?.BackToRoot();
            else if (hint is BackToUniverseRootPresentationHint)
            {
                if (_globalPresenter.IsGlobalActivy)
                    HostOf(null)?.BackToRoot();
            }
            else if (backTo != null)
                HostOf(backTo.ViewModelType)?.BackToView(backTo.ViewModelType);
            else if (navigate != null)
            {
                host = HostOf(navigate.ViewModelType);
                if (host != null)
                    host.NavigateAndClearHostHistory(navigate.ViewModelType, navigate.Parameters);
                else
                    Show(new MvxViewModelRequest(navigate.ViewModelType, new MvxBundle(navigate.Parameters.ToSimplePropertyDictionary()), null, MvxRequestedBy.Unknown));
            }
            else
                base.ChangePresentation(hint);
        }
    }
}
