/*
 * Android side of the update-check service. Init adds a sync account once and asks the content
 * resolver to sync the update authority on a fixed period. Resume evaluates the update observer
 * right away, registers it for changes on the sync adapter's content URI and starts an update
 * check. Pause unregisters that observer again. A stored flag in the updater settings makes Init
 * do nothing once the account and periodic sync are set up. The installed version is parsed from
 * the package manager's version name.
 */
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Global.AppAndroid.Core.Infrastructure.Services.Update;
using Global.Core.Infrastructure.Services.Update;
using System;

namespace Global.AppAndroid.Core.Infrastructure.Services
{
    public class DroidUpdateManagementService : UpdateManagementService
    {
        /// <summary>
        /// AddPeriodicSync takes its period in seconds, so 300 means a sync every five minutes.
        /// </summary>
        private const long DefaultFrequency = 300L;
        private readonly IUpdaterSettings _updaterSettings;
        private readonly IUpdateObserver _updateObserver;

        public DroidUpdateManagementService(
            IErrorHandler errorHandler,
            IDeviceInfo deviceInfo,
            IAppVersionService appVersionService,
            IHttpHelper httpHelper,
            INetworkConnectionService networkConnectionService,
            IConfigurationService configurationService,
            IUpdaterSettings updaterSettings,
            IAppSettings appSettings, 
            IUpdateObserver updateObserver,
            ILogger logger)
            : base(errorHandler, deviceInfo, appVersionService, httpHelper, networkConnectionService, configurationService, appSettings, logger)
        {
            _updaterSettings = updaterSettings;
            _updateObserver = updateObserver;
        }

        /// <summary>
        /// Read from string resources. The same string is the sync account's type and the authority
        /// of the update content provider.
        /// </summary>
        public static string Authority => Application.Context.Resources.GetString(Resource.String.updateManagementIdentity);

        public override void Init()
        {
            try
            {
                var context = Application.Context;
                if (context == null)
                    return;

                // The flag is set only after AddAccountExplicitly succeeds, so a failed add is
                // tried again on the next Init.
                if (_updaterSettings.IsUpdaterAlreadySet)
                    return;

                var mAccount = GenericAccountService.Account;
                var accountManager = (AccountManager)context.GetSystemService(Context.AccountService);

                // AddAccountExplicitly returns false when the account already exists or cannot be
                // added. In that case the sync settings are left alone and the flag stays unset.
                if (accountManager.AddAccountExplicitly(mAccount, null, null))
                {
                    // Marks the account as syncable for the authority, turns on automatic sync and
                    // schedules a periodic sync with no extras.
                    ContentResolver.SetIsSyncable(mAccount, Authority, 1);
                    ContentResolver.SetSyncAutomatically(mAccount, Authority, true);
                    ContentResolver.AddPeriodicSync(mAccount, Authority, Bundle.Empty, DefaultFrequency);
                    _updaterSettings.IsUpdaterAlreadySet = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error DroidServicesRegistry: ", ex.ToString());
                ErrorHandler.Handle(ex);
            }
        }

        public override void Resume()
        {
            try
            {
                if (_updateObserver == null)
                    return;

                // The current stored result is evaluated before registering, so a pending popup
                // appears on resume without waiting for a content change.
                _updateObserver.AsContentObserver.OnChange(true);
                Application.Context.ContentResolver.RegisterContentObserver(UpdateSyncAdapter.ContentUri, false, _updateObserver.AsContentObserver);
                // Resume returns without waiting for the check to finish.
                CheckUpdateAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                 ErrorHandler.Handle(ex);
            }
        }

        public override void Pause()
        {
            try
            {
                if (_updateObserver == null)
                    return;

                // Removes the same observer instance that Resume registered through
                // AsContentObserver.
                Application.Context.ContentResolver.UnregisterContentObserver(_updateObserver.AsContentObserver);
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        protected override Version GetCurrentAppVersion()
        {
            var context = Application.Context;
            // System.Version parsing needs a name such as "1.2" or "1.2.3". Any other text throws,
            // and the exception reaches the caller because nothing here catches it.
            return new Version(context.PackageManager.GetPackageInfo(context.PackageName, Android.Content.PM.PackageInfoFlags.MetaData).VersionName);
        }
    }
}
