/*
 * Empty content provider registered under the update-management authority string. Every query and
 * write returns null or zero rows, and OnCreate reports success. It gives the sync framework a
 * provider for the authority that the sync account's periodic sync names.
 */
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Runtime;
using Android.Util;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    [ContentProvider(new[] { "@string/updateManagementIdentity" })]
    public class UpdateProvider : ContentProvider
    {
        public override int Delete(Uri uri, string selection, string[] selectionArgs)
        {
            return 0;
        }

        public override string GetType(Uri uri)
        {
            return null;
        }

        public override Uri Insert(Uri uri, ContentValues values)
        {
            return null;
        }

        public override bool OnCreate()
        {
            // Returning true tells Android that the provider loaded.
            return true;
        }

        public override ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            return null;
        }

        public override int Update(Uri uri, ContentValues values, string selection, string[] selectionArgs)
        {
            return 0;
        }
    }
}
