using System;
using Android.App;
using Android.Runtime;
using Global.AppAndroid.Core.Infrastructure;

namespace Global.AppAndroid.Evsavel.Fr
{
    /// <summary>
    /// The FR app's Android application: the push and tracking set-up of the base application.
    /// </summary>
    [Application]
    public class MainApplication : BaseApplication
    {
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
