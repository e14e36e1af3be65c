/*
 * Sync adapter that checks for an app update whenever the system runs a sync. When an update
 * exists, it notifies observers of a content URI.
 */
using Android.Accounts;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Util;
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Services.Update;
using Cirrious.CrossCore;
using System.Threading.Tasks;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    public class UpdateSyncAdapter : AbstractThreadedSyncAdapter
    {
        public const string UpdateSettingsKey = "update_settings";

        private readonly ContentResolver _contentResolver;

        public UpdateSyncAdapter(Context context, bool autoInitialize) : base(context, autoInitialize)
        {
            _contentResolver = context.ContentResolver;
        }

        public static Uri ContentUri => Uri.Parse($"content://{DroidUpdateManagementService.Authority}/updatemanagement/1");

        /// <summary>
        /// HandlePerformSync is not awaited, so this method returns to the sync framework before
        /// the update check finishes.
        /// </summary>
        public override void OnPerformSync(Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult)
        {
            HandlePerformSync();
        }

        private async void HandlePerformSync()
        {
            try
            {
                await TryHandleSync();
            }
            catch (System.Exception ex)
            {
                Log.Error("Error UpdateSyncAdapter: ", ex.ToString());
            }
        }

        private async Task TryHandleSync()
        {
            try
            {
                var updateManagementService = Mvx.Resolve<IUpdateManagementService>();
                var hasUpdate = await updateManagementService.CheckUpdateAsync();

                // The observer argument is null and syncToNetwork is false, so the change
                // notification does not request another network sync.
                if (hasUpdate) _contentResolver.NotifyChange(ContentUri, null, false);
            }
            catch (System.NullReferenceException ex)
            {
                Log.Error("Error UpdateSyncAdapter: ", ex.ToString());
                var myPid = Process.MyPid();
                Process.KillProcess(myPid);
            }
            catch (System.Exception ex)
            {
                // Any other exception is handed to IErrorHandler when one is registered and
                // dropped silently otherwise.
                if (Mvx.TryResolve(out IErrorHandler handler))
                {
                    handler.Handle(ex);
                }
            }           
        }
    }
}
