/*
 * Registers the sport side-menu template provider when the splash screen is created.
 */
using Android.OS;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Adapters;
using Global.AppAndroid.Core;
using Cirrious.CrossCore;
using Sport.AppAndroid.Core.Adapters;

namespace Sport.AppAndroid.Core
{
	public abstract class SportSplashScreenActivity : GlobalSplashScreenActivity
	{	
		protected SportSplashScreenActivity(int resourceId) : base(resourceId)
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			#region initialisation

			try
			{
				SideMenuTemplateProvider.RegisterProvider(Mvx.Resolve<ISportSideMenuItemTemplateProvider>());
				#endregion
			}
			catch (System.Exception e)
			{
				// A failed resolve or registration goes to the error handler and the splash screen
				// continues.
				Mvx.Resolve<IErrorHandler>().Handle(e);
			}
		}
	}
}
