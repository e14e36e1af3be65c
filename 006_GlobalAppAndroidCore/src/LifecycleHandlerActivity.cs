/*
 * Forwards the activity's create, resume and pause events to a view lifecycle handler, which is
 * resolved from Mvx on first use.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Apps.Core.Infrastructure.Ui;
using AppAndroid.Core.Infrastructure.Navigation;
using Cirrious.MvvmCross.Views;
using Cirrious.CrossCore;
using Android.OS;

namespace Global.AppAndroid.Core
{
    public abstract class LifecycleHandlerActivity : BaseCachingFragmentActivity
    {
        private IViewLifecycleHandler _lifecycleHandler;
        private IViewLifecycleHandler LifecycleHandler
        {
            get
            {
                // The handler is resolved lazily, then cached for the lifetime of this activity.
                return _lifecycleHandler ?? (_lifecycleHandler = Mvx.Resolve<IViewLifecycleHandler>());
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);            
            
            LifecycleHandler.OnCreate();
        }   

        protected override void OnResume()
        {
            base.OnResume();

            LifecycleHandler.OnShow();
            PrepareHeaderFor(this);
        }
    
        protected override void OnPause()
        {
            // OnHide runs before base.OnPause, while OnShow runs after base.OnResume, so the
            // handler treats the view as shown only between the two.
            LifecycleHandler.OnHide();
            base.OnPause();
        }
    }
}
