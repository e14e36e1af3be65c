using System;
using Android.App;
using Android.Content;
using Android.OS;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Global.Core.Infrastructure.StateMachine;

namespace Sport.AppAndroid.Core
{
    /// <summary>
    /// Started by the main activity; when the user removes the app's task, the application state
    /// machine records a normal close.
    /// </summary>
    [Service]
    public class CheckCloseAppService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            try
            {
                IApplicationStateMachineService stateMachineService;
                if (Mvx.TryResolve(out stateMachineService) && stateMachineService.Current != null)
                    stateMachineService.Current.CloseAppNormally();
            }
            catch (Exception ex)
            {
                // A state without a close transition (after a crash) throws; the app closes anyway.
                ex.LogError();
            }
            base.OnTaskRemoved(rootIntent);
        }
    }
}
