/*
 * Android service that hosts the update sync adapter for the system's sync framework. The adapter
 * is static and built once per process under a lock, so every service instance shares it. OnBind
 * hands its binder to the system.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Global.Core.Infrastructure.Services.Update;
using Cirrious.CrossCore;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    [Service(Exported = true)]
    [IntentFilter(new[] { "android.content.SyncAdapter" }), MetaData("android.content.SyncAdapter", Resource = "@xml/syncadapter")]
    public class UpdateService : Service
    {
        static readonly object Synchronized = new object();
        private static UpdateSyncAdapter _updateSyncAdapter;

        public override void OnCreate()
        {
            lock (Synchronized)
            {
                // The lock and the null check together ensure that concurrent creations build only
                // one adapter.
                if (_updateSyncAdapter == null) _updateSyncAdapter = new UpdateSyncAdapter(ApplicationContext, true);
            }
        }

        public override IBinder OnBind(Intent intent)
        {
            return _updateSyncAdapter.SyncAdapterBinder;
        }
    }
}
