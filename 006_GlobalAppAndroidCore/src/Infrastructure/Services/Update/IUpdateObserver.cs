/*
 * Exposes an update observer as an Android ContentObserver for registration.
 */
using Android.Database;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    public interface IUpdateObserver
    {
        ContentObserver AsContentObserver { get; }
    }
}
