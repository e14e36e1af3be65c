/*
 * Fills the MvvmCross IoC container with the Android implementations of the app's services and
 * adds custom binding targets for Android views. RegisterTypes first runs the shared
 * GlobalDependencyConfigurator registrations, then registers the Android ones after them. Most
 * entries are lazy singletons, built on first resolve, so their constructor dependencies only need
 * to be registered by then. FillTargetFactories is separate and takes the binding registry as an
 * argument, mapping property names on given view types to the target-binding classes that apply
 * bound values.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using AppAndroid.Core;
using AppAndroid.Core.Adapters;
using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Infrastructure.Navigation;
using AppAndroid.Core.Log;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Localization;
using Global.AppAndroid.Core.Converters;
using Global.AppAndroid.Core.Infrastructure.Ui;
using Global.AppAndroid.Core.Infrastructure.Ui.Tooltip;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.AppAndroid.Core.Target;
using Global.AppAndroid.Core.Views;
using Global.AppAndroid.Core.Views.SideMenu;
using Global.Core.Domains;
using Global.Core.Infrastructure;
using Global.Core.Infrastructure.Services.Update;
using Global.Core.Infrastructure.Ui;
using Global.Core.Infrastructure.Ui.Html;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Plugins.DownloadCache;

namespace Global.AppAndroid.Core.Infrastructure
{
	public class GlobalDroidDependencyConfigurator
	{
		public static void RegisterTypes()
		{
			GlobalDependencyConfigurator.RegisterTypes();

			// The singleton's type is inferred from the lambda's return type, so this registers
			// the concrete DroidPresenter rather than an interface.
			Mvx.LazyConstructAndRegisterSingleton(() =>
			{
				var droidPresenter = Mvx.IocConstruct<DroidPresenter>();
				return droidPresenter;
			});
			// This lambda also returns DroidPresenter. When it runs, it registers that same
			// instance as IFragmentsPresenter and IMvxAndroidViewPresenter. Those two interface
			// registrations exist only after the factory has been invoked once.
			Mvx.LazyConstructAndRegisterSingleton(() =>
			{
				var droidPresenter = Mvx.IocConstruct<DroidPresenter>();
				Mvx.RegisterSingleton<IFragmentsPresenter>(droidPresenter);
				Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(droidPresenter);
				return droidPresenter;
			});

			Mvx.LazyConstructAndRegisterSingleton<IErrorHandler, DroidErrorHandler>();
			Mvx.LazyConstructAndRegisterSingleton<IAndroidLogger, AndroidLogger>();
			// RegisterType rather than a singleton, so each resolve builds a new image helper for
			// Bitmap.
			Mvx.RegisterType<IMvxImageHelper<Android.Graphics.Bitmap>, Global.Core.Infrastructure.Mvvm.MyMvxDynamicImageHelper<Android.Graphics.Bitmap>>();
			Mvx.LazyConstructAndRegisterSingleton<IMessageBoxService, MessageBoxService>();
			Mvx.LazyConstructAndRegisterSingleton<ITimerRealityCheckService, DroidTimerRealityCheckService>();

			// A singleton, so the assembly arrays held by DroidGlobalPresenter are created once
			// for the app's lifetime.
			Mvx.LazyConstructAndRegisterSingleton<IDroidGlobalPresenter, DroidGlobalPresenter>();

			Mvx.LazyConstructAndRegisterSingleton<IViewModelTypeResolver, ViewModelTypeResolver>();
			Mvx.LazyConstructAndRegisterSingleton<IGetAllAvailableService, GetAllAvailableService>();

			Mvx.LazyConstructAndRegisterSingleton<Services.Update.IUpdateObserver, Services.Update.UpdateObserver>();
			Mvx.LazyConstructAndRegisterSingleton<IUpdateManagementService, Services.DroidUpdateManagementService>();

			Mvx.LazyConstructAndRegisterSingleton<IPushNotificationService, PushNotificationDroidService>();
			Mvx.LazyConstructAndRegisterSingleton<ISnackbarService, DroidSnackbarService>();
			Mvx.LazyConstructAndRegisterSingleton<IPermissionService, DroidPermissionService>();
			Mvx.LazyConstructAndRegisterSingleton<IAffiliationService, ThirdParties.AppsFlyerAffiliationService>();
			Mvx.LazyConstructAndRegisterSingleton<IGoogleTagManagerService, ThirdParties.DroidGoogleTagManagerService>();

			Mvx.LazyConstructAndRegisterSingleton<ISideMenuItemTemplateProvider, SideMenuItemTemplateProvider>();
			Mvx.LazyConstructAndRegisterSingleton<IMvxCombinedPictureChooserTask, MvxCombinedPictureChooserTask>();
			Mvx.LazyConstructAndRegisterSingleton<IWebViewHelper, WebViewHelper>();
			Mvx.LazyConstructAndRegisterSingleton<IExternalLinkService, DroidExternalLinkService>();

			Mvx.LazyConstructAndRegisterSingleton<IIPAddressManager, Services.DroidIPAddressManager>();
			// The only non-lazy registration here: the provider is constructed immediately.
			// Anything its constructor resolves must therefore already be registered above this
			// line or in the shared configurator.
			Mvx.ConstructAndRegisterSingleton<IGlobalSideMenuItemTemplateProvider, GlobalSideMenuItemTemplateProvider>();
			Mvx.LazyConstructAndRegisterSingleton<IDocumentsSendHelpViewProvider, DocumentsSendHelpViewProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IPromotionListItemProvider, PromotionListItemProvider>();
            Mvx.LazyConstructAndRegisterSingleton<ITimerFactory, Services.DroidTimerFactory>();
        }

		/// <summary>
		/// Each entry pairs a view type and a binding property name with a factory that creates the
		/// target binding for one view instance. The "TextColor" entry applies to every TextView
		/// bound on that name, so all such bindings go through ArjelMessageAmountColorBinding.
		/// </summary>
		public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			// Switchtemplatesview gets two bindable names: "Index" selects by position and
			// "ViewModel" by bound object, each through its own target binding.
			registry.RegisterCustomBindingFactory<Switchtemplatesview>("Index", sview => new MvxSwitchTemplateViewIndexTargetBinding(sview));
			registry.RegisterCustomBindingFactory<Switchtemplatesview>("ViewModel", sview => new MvxSwitchTemplateViewViewModelTargetBinding(sview));
			registry.RegisterCustomBindingFactory<global::Android.Widget.ImageView>("XmlDrawable", imageView => new MvxXmlDrawableTargetBinding(imageView));
			registry.RegisterCustomBindingFactory<global::Android.Widget.ImageView>("XmlDrawableName", imageView => new MvxXmlDrawableNameTargetBinding(imageView));
			registry.RegisterCustomBindingFactory<global::Android.Widget.ListView>("EmptyViewId", listView => new MvxEmptyViewIdTargetBinding(listView));
			registry.RegisterCustomBindingFactory<global::Android.Widget.TextView>("TextAppearance", textView => new TextViewTextAppearanceStyleBinding(textView));
			registry.RegisterCustomBindingFactory<global::Android.Widget.TextView>("TextColor", textView => new ArjelMessageAmountColorBinding(textView));
			// "Text" is registered on TooltipImageView only, so it does not affect the Text
			// binding of ordinary TextViews.
			registry.RegisterCustomBindingFactory<TooltipImageView>("Text", tooltip => new MvxTooltipImageViewTargetBinding(tooltip));
		}
	}
}
