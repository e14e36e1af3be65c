/*
 * Provides the base splash activity that prepares app services before the first screen is shown.
 * OnCreate resolves services from the Mvx container into fields, starts the update service,
 * registers the side-menu template provider and sets up logging, then marks setup as done through
 * a static flag. TriggerFirstNavigate later uses those fields. It first records any incoming deep
 * link, then loads the splash view model and waits for its start task before handing over to the
 * base navigation.
 */
using System;
using System.Linq;

using AppAndroid.Core.Adapters;
using AppAndroid.Core.Infrastructure.Navigation;
using AppAndroid.Core.Log;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;

using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Mvvm;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

using Global.AppAndroid.Core.Views.SideMenu;
using Global.Core.Infrastructure.Services;
using Global.Core.Infrastructure.Services.Update;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core
{
    public abstract class GlobalSplashScreenActivity : MvxSplashScreenActivity
	{
		protected ISideMenuItemTemplateProvider SideMenuTemplateProvider;

        private IErrorHandler _errorHandler;
        private IUpdateManagementService _updateManagementService;
        private IMvxViewModelLocator _viewModelLocator;
        private IAndroidLogger _androidLogger;

        protected GlobalSplashScreenActivity(int resourceId) : base(resourceId)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate(bundle);

            Initialize();
            // Logging setup needs the logger that Initialize resolves, and any failure is only logged.
            InitializeLogger();

            // Initialize and InitializeLogger report their failures instead of rethrowing them, so
            // this flag is normally set even when part of the setup failed.
            BaseCachingFragmentActivity.IsSetupInitialized = true;
        }

        /// <summary>
        /// The two try blocks are separate so that a failure while resolving services or starting
        /// the update service still lets side-menu registration run. The first failure is passed to
        /// HandleFatal, while a side-menu failure only goes to Handle.
        /// </summary>
        private void Initialize()
        {
            try
            {
                ConstructDependencies();   
                
                _updateManagementService.Init();
            }
            catch (Exception e)
            {
                _errorHandler.HandleFatal(e);
            }

            try
            {
                // If ConstructDependencies threw before resolving SideMenuTemplateProvider, the
                // field is still null here, and the resulting exception goes to the handler below.
                SideMenuTemplateProvider.RegisterProvider(Mvx.Resolve<IGlobalSideMenuItemTemplateProvider>());
            }
            catch (Exception e)
            {
                _errorHandler.Handle(e);
            }
        }

        /// <summary>
        /// Subclasses that override this must still fill these fields, or call the base method.
        /// Later steps read them without checks, except for the logger.
        /// </summary>
        protected virtual void ConstructDependencies()
        {
            SideMenuTemplateProvider = Mvx.Resolve<ISideMenuItemTemplateProvider>();

            _errorHandler = Mvx.Resolve<IErrorHandler>();

            _updateManagementService = Mvx.Resolve<IUpdateManagementService>();

            _viewModelLocator = Mvx.Resolve<IMvxViewModelLocator>();

            _androidLogger = Mvx.Resolve<IAndroidLogger>();
        }

        private void InitializeLogger()
        {
            try
            {
                if (_androidLogger != null)
                {
                    _androidLogger.InitializeLogger(Resources, PackageName, PackageManager);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// The base navigation runs in the finally block, so it always follows, whether the
        /// deep-link capture, the view model load or its start task failed. When they succeed, it
        /// runs only after StartTask completes.
        /// </summary>
        protected override async void TriggerFirstNavigate()
        {
            try
            {
                SafeHandleDeeplinking();

                var splashVm = (SplashViewModel)_viewModelLocator.Load(typeof(SplashViewModel), null, null);

                await splashVm.StartTask;
            }
            catch (Exception ex)
            {
                _errorHandler.HandleFatal(ex);
            }
            finally
            {
                base.TriggerFirstNavigate();
            }
        }

        private void SafeHandleDeeplinking()
        {
            if (Intent == null) return;

            try
            {
                IDeepLinkingService deepLinkingService;

                if (Intent.Data != null && Intent.Data.Authority != null)
                {
                    /////////////////
                    // Deeplinking //
                    /////////////////

                    var dl = new DeepLink
                    {
                        Page = Intent.Data.Authority,
                        Path = Intent.Data.Path.TrimEnd('/')
                    };

                    if (Intent.Data.PathSegments != null && Intent.Data.PathSegments.Any())
                    {
                        dl.Segments = Intent.Data.PathSegments;
                    }

                    // TryResolve makes the save a silent no-op when no deep-linking service is
                    // registered.
                    if (Mvx.TryResolve(out deepLinkingService)) deepLinkingService.SaveForRedirect(dl);
                }
                else if (Intent.Extras != null && Intent.Extras.ContainsKey("_od"))
                {
                    /////////////////
                    // OpenDirect  //
                    /////////////////

                    var openDirectData = Intent.Extras.GetString("_od");

                    var properties = CleanOpenDirectData(openDirectData);

                    var dl = new DeepLink
                    {
                        Page = properties[0],
                        Path = properties.Length == 2
                            ? properties[1].TrimEnd('/')
                            : string.Empty
                    };
                    
                    if (Mvx.TryResolve(out deepLinkingService)) deepLinkingService.SaveForRedirect(dl);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// RemoveEmptyEntries drops empty pieces from doubled or trailing slashes. An empty string
        /// yields an empty array, so properties[0] throws, and that exception is logged by the
        /// catch in SafeHandleDeeplinking.
        /// </summary>
        private string[] CleanOpenDirectData(string openDirectData)
        {
            return openDirectData.Contains("://") ? openDirectData.Split(new[] { "://" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries) : openDirectData.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
