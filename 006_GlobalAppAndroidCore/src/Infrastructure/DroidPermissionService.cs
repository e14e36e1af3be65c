/*
 * Reports whether the app currently holds the camera permission, checked against the application
 * context; it never asks for it.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V4.Content;
using Apps.Core.Infrastructure;

namespace Global.AppAndroid.Core.Infrastructure
{
    public class DroidPermissionService : IPermissionService
    {
        public bool IsCameraPermissionAllowed()
        {
            return ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.Camera) == Permission.Granted;
        }
    }
}
