/*
 * Android application class that, on creation, sets up two third-party SDK wrappers unless
 * Settings.WithoutThirdParties is set, running each setup through ErrorHandler.Run. It registers
 * itself with the Fenbetix wrapper as the SDK configuration listener and forwards that SDK's
 * success or failure callbacks back to the wrapper. It also logs server error events.
 */
using System;
using Android.Runtime;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Com.Fenbetix.Etpushsdk;
using Com.Fenbetix.Etpushsdk.Event;
using Global.AppAndroid.Core.Infrastructure.ThirdParties;

namespace Global.AppAndroid.Core.Infrastructure
{
    using Android.App;

    public class BaseApplication :
        Application,
        IETPushConfigureSdkListener,
        IServerErrorEventListener
    {
        private FenbetixFacade fenbetixFacade;
        private AppFlyerFacade appFlyerFacade;

        /// <summary>
        /// Xamarin.Android needs this constructor so the runtime can create the managed instance
        /// for an existing Java object.
        /// </summary>
        public BaseApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            base.OnCreate();
            ConfigureThirdParties();
        }

        private void ConfigureThirdParties()
        {
            if (Settings.WithoutThirdParties)
                return;

            ErrorHandler.Run(ConfigureExatarget);
            ErrorHandler.Run(ConfigureAppFlyer);
        }

        private void ConfigureExatarget()
        {
            // This instance is passed twice; the listener callbacks below forward to the facade
            // stored in this field.
            fenbetixFacade = new FenbetixFacade(this, this);
            fenbetixFacade.Init();
        }

        private void ConfigureAppFlyer()
        {
            appFlyerFacade = new AppFlyerFacade(this);
            appFlyerFacade.Init();
        }

        #region IServerErrorEventListener

        public void OnEvent(ServerErrorEvent e)
        {
            Logger.LogError(e.Message);
        }

        #endregion

        #region IETPushConfigureSdkListener

        public void OnETPushConfigurationFailed(ETException ex)
        {
            // Relies on fenbetixFacade having been assigned in ConfigureExatarget.
            ErrorHandler.Run(() => fenbetixFacade.OnEtPushConfigurationFailed(ex));
        }

        public void OnETPushConfigurationSuccess(ETPush et, ETRequestStatus etStatus)
        {
            ErrorHandler.Run(() => fenbetixFacade.OnEtPushConfigurationSuccess(et, etStatus));
        }

        #endregion
    }
}
