/*
 * Registers the sport Android services in the MvvmCross container after the shared sport
 * registrations.
 */
using Apps.Core.Infrastructure;
using AppAndroid.Core;
using AppAndroid.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Infrastucture;
using Sport.AppAndroid.Core.Views;
using Sport.Apps.Core.Infrastructure.Bootstrappers;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core
{
	public class SportAndroidDependencyConfigurator
	{
		public static void RegisterTypes()
		{
			Sport.Apps.Core.SportDependencyConfigurator.RegisterTypes();
			// The lazy registrations are constructed on first resolve, while the menu template
			// provider is constructed immediately.
			Mvx.LazyConstructAndRegisterSingleton<IBootstrapper, Bootstrapper>();
			Mvx.LazyConstructAndRegisterSingleton<Sport.Apps.Core.Infrastructure.IDefaultBetSettings, DefaultBetSettingsDroid>();
			Mvx.ConstructAndRegisterSingleton<ISportSideMenuItemTemplateProvider, SportSideMenuItemTemplateProvider>();
			Mvx.RegisterSingleton<IRootViewModelLocator>(() => new RootViewModelLocator(typeof(SportMainViewModel)));
			// RegisterType gives a new view model and dialog fragment on each resolve rather than
			// a shared instance.
			Mvx.RegisterType<IBettingSlipViewModel, Sport.Apps.Core.ViewModels.BettingSlipViewModel>();
			Mvx.RegisterType<ISportBettingSlipDialogFragmentBase, RegularSportBettingSlipDialogFragment>();
		}
	}
}
