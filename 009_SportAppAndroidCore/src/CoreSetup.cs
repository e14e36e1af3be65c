/*
 * Configures the MvvmCross Android setup for the sport app. The IoC step registers the core,
 * global and sport services and keeps the global presenter, whose assembly lists are later merged
 * into the view, view-model and Android view assemblies. App creation first sets the platform and
 * hooks crash handling, and secondary initialization then runs the bootstrapper asynchronously.
 * Value converters and target binding factories are filled from the shared layers, then the sport
 * ones. A bitmap image cache backed by the default download-cache configuration is registered
 * last.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Apps.Core;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Converters;
using Apps.Core.Infrastructure.Platforms;
using Apps.Core.MvvmCross;
using Apps.Core.Trace;
using AppAndroid.Core.Infrastructure;
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.Droid.Support.V4;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using AppAndroid.Core.Configuration;
using Android.Runtime;
using AppAndroid.Core.Infrastructure.Navigation;
using MvvmCross.Plugins.DownloadCache;
using Android.Util;
using MvvmCross.Plugins.Messenger;
using AppAndroid.Core;
using Global.AppAndroid.Core;
using Global.AppAndroid.Core.Infrastructure;
using System.Reflection;
using Global.Core.Infrastructure.Ui;
using MvvmCross.Plugins.DownloadCache.Droid;
using Sport.AppAndroid.Core;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Converters;
using Sport.AppAndroid.Core.Target;
using Apps.Core.ViewModels;
using Sport.Apps.Core;
using Sport.Apps.Core.Converters;
using Xamarin;

namespace Sport.AppAndroid.Core
{
	public class CoreSetup : MvxAndroidSetup, ICoreSetup
	{
		/// <summary>
		/// Set only in InitializeIoC and read by GetViewAssemblies, GetViewModelAssemblies and
		/// AndroidViewAssemblies, so those work only after InitializeIoC has run.
		/// </summary>
		private IDroidGlobalPresenter _globalPresenter;

		public CoreSetup(Context applicationContext) : base(applicationContext)
		{
		}

		protected Assembly[] UniverseViewsAssemblies { get { return new[] { typeof(SportMainActivity).Assembly, typeof(MvxRecyclerView).Assembly}; } }
		protected Assembly[] UniverseViewModelsAssemblies { get { return new[] {typeof(Sport.Apps.Core.ViewModels.SportMatchViewModel).Assembly}; } }

		/// <summary>
		/// The platform and crash hooks are set before the app object exists, so failures while
		/// building it are already reported; the locator comes from the container filled in
		/// InitializeIoC.
		/// </summary>
		protected override IMvxApplication CreateApp()
		{
			SetPlatform();
			TechnicalErrorHandling();
			var viewModelLocator = Mvx.Resolve<IMvxViewModelLocator>();
			return new Sport.Apps.Core.App(viewModelLocator);
		}

		protected override IMvxTrace CreateDebugTrace()
		{
			return new DebugTrace();
		}

		protected override void InitializeIoC()
		{
			base.InitializeIoC();
			MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();
			CoreDroidDependencyConfigurator.RegisterTypes();
			GlobalDroidDependencyConfigurator.RegisterTypes();
			// Resolved after the core and global configurators run, so any registrations they make
			// are in place.
			_globalPresenter = Mvx.Resolve<IDroidGlobalPresenter>();
			SportAndroidDependencyConfigurator.RegisterTypes();
		}

		/// <summary>
		/// Only exceptions thrown synchronously by Initialize are caught here: with an error
		/// handler registered they are reported as fatal and startup stops, otherwise they are
		/// logged and rethrown; faults in the returned task surface at the await.
		/// </summary>
		public override async void InitializeSecondary()
		{
			base.InitializeSecondary();
			Task bootstrapperInitTask;
			try
			{
				bootstrapperInitTask = Mvx.Resolve<IBootstrapper>().Initialize();
			}
			catch (Exception ex)
			{
				IErrorHandler errorHandler;
				if (Mvx.TryResolve(out errorHandler))
				{
					errorHandler.HandleFatalSafely(ex);
					return;
				}
				else
				{
					Logger.LogError(ex, true);
					throw;
				}
			}
			await bootstrapperInitTask;
		}

		protected override void InitializeViewModelTypeFinder()
		{
			ViewModelTypeFinderInitializer.Initialize(GetViewModelAssemblies(), this.CreateViewToViewModelNaming());
		}

		protected override IMvxAndroidViewPresenter CreateViewPresenter()
		{
			// The same DroidPresenter instance is registered under both interfaces, so fragment
			// presentation and view presentation share one object.
			var presenter = Mvx.IocConstruct<DroidPresenter>();
			Mvx.RegisterSingleton <IFragmentsPresenter>(presenter);
			Mvx.RegisterSingleton(presenter as IMvxAndroidViewPresenter);
			return presenter;
		}

		protected override Assembly[] GetViewAssemblies()
		{
			// Union drops duplicates, so an assembly listed both here and by the global presenter
			// appears once.
			return UniverseViewsAssemblies.Union(_globalPresenter.ViewsAssemblies).ToArray();
		}

		protected override Assembly[] GetViewModelAssemblies()
		{
			return UniverseViewModelsAssemblies.Union(_globalPresenter.ViewModelsAssemblies).ToArray();
		}

		protected override void FillValueConverters(IMvxValueConverterRegistry registry)
		{
			// Global converters go in first, so AddOrOverwrite lets a sport converter replace a
			// global one that has the same name.
			GlobalConverters.FillValueConverters(registry);
			registry.AddOrOverwrite("AddColon", new AddColonConverter());
			registry.AddOrOverwrite("AddAsterisk", new AddAsteriskConverter());
			registry.AddOrOverwrite("BooleanToFavoriteIcon", new BooleanToFavoriteIconConverter());
			registry.AddOrOverwrite("ReasonToBet", new ReasonToBetConverter());
			registry.AddOrOverwrite("SportIdToSportIcon", new SportIdToSportIconConverter());
			registry.AddOrOverwrite("Odds", new OddsValueConverter());
			registry.AddOrOverwrite("Not", new NotValueConverter());
			registry.AddOrOverwrite("CashOutButtonBackgroundColor", new CashOutButtonBackgroundColorConverter());
			registry.AddOrOverwrite("CashOutViewBackgroundColor", new CashOutViewBackgroundColorConverter());
			registry.AddOrOverwrite("CashOutViewState", new CashOutViewStateValueConverter());
		}

		protected override IList<Assembly> AndroidViewAssemblies
		{
			get
			{
				// Starts from the base and global lists, deduplicated, then appends this assembly
				// and the RecyclerView and SwipeRefreshLayout support assemblies.
				var list = base.AndroidViewAssemblies.Union(_globalPresenter.AndroidViewsAssemblies).ToList();
				list.Add(typeof(CoreSetup).Assembly);
				list.Add(typeof(MvxRecyclerView).Assembly);
				list.Add(typeof(MvxSwipeRefreshLayout).Assembly);
				return list;
			}
		}

		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			// Custom factories are added in the order core, global, sport, and the base
			// registrations are added after all of them.
			CoreDroidDependencyConfigurator.FillTargetFactories(registry);
			GlobalDroidDependencyConfigurator.FillTargetFactories(registry);
			SportBindingsFactory.FillTargetFactories(registry);
			base.FillTargetFactories(registry);
		}

		protected override void InitializeLastChance()
		{
			base.InitializeLastChance();
			// Registered with CreateImageCache as its factory rather than a built instance.
			Mvx.RegisterSingleton<IMvxImageCache<Bitmap>>(CreateImageCache);
		}

		#region initialisation

		private static MyImageCache<Bitmap> CreateImageCache()
		{
			// Each file-cache and in-memory limit comes from the default download-cache
			// configuration, so changing those defaults changes this cache.
			var config = MvxDownloadCacheConfiguration.Default;
			var fileCache = new MvxFileDownloadCache(config.CacheName, config.CacheFolderPath, config.MaxFiles, config.MaxFileAge);
			var imageCache = new MyImageCache<Bitmap>(fileCache, config.MaxInMemoryFiles, config.MaxInMemoryBytes, config.DisposeOnRemoveFromCache);
			return imageCache;
		}

		public void SetPlatform()
		{
			Platform.Device = Device.Droid;
		}

		/// <summary>
		/// Any exception while hooking handlers or starting Insights is swallowed, so CreateApp
		/// continues and the app still starts.
		/// </summary>
		public void TechnicalErrorHandling()
		{
			try
			{
				AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentOnUnhandledExceptionRaiser;
				InitXamarinInsight();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Logs the stack trace when an exception is present, then shows the uncaught-exception
		/// message; failures inside this handler are only logged, so the handler itself never
		/// throws.
		/// </summary>
		private static void AndroidEnvironmentOnUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs raiseThrowableEventArgs)
		{
			try
			{
				if (raiseThrowableEventArgs != null)
				{
					if (raiseThrowableEventArgs.Exception != null)
					{
						Log.Error("AndroidEnvironmentOnUnhandledExceptionRaiser", raiseThrowableEventArgs.Exception.StackTrace);
					}
					DroidErrorHandler.ShowUncaughtExceptionHandlerMessage(raiseThrowableEventArgs);
				}
			}
			catch (Exception e)
			{
				Log.Error("AndroidEnvironmentOnUnhandledExceptionRaiser", e.ToString());
			}
		}

		private void InitXamarinInsight()
		{
			try
			{
				var configurationService = new AndroidConfigurationService();
				//Xamarin insights
				//a pending startup crash report is purged directly
				Insights.HasPendingCrashReport += (sender, isStartupCrash) =>
				{
					if (isStartupCrash)
					{
						Insights.PurgePendingCrashReports().Wait();
					}
				};
				//setup business xamarin insights key based on android configurationService
				Insights.Initialize(configurationService.XamarinInsightKey, ApplicationContext);
			}
			catch (Exception e)
			{
				// Startup continues after the message is shown and the error is logged.
				DroidErrorHandler.ShowUncaughtExceptionHandlerMessage(new RaiseThrowableEventArgs(e));
				Log.Error("InitXamarinInsight", e.ToString());
			}
		}

		#endregion
	}
}
