using Android.App;
using Android.Gms.Common;

namespace AppAndroid.Core.Infrastructure
{
    public class GoogleHelper
    {
        /// <summary>
        /// True when Google Play services are installed and usable on the device, which push
        /// registration and tracking need.
        /// </summary>
        public bool IsGoogleApiAvailable()
        {
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Application.Context) == ConnectionResult.Success;
        }
    }
}
