/*
 * Registers the French-market implementations with the MvvmCross IoC container, mapping shared
 * core interfaces to Fr-specific services, view models and providers. Lazy singletons are built on
 * their first resolve, while RegisterType entries yield a new instance on every resolve. The
 * IFrAuthService and IFrUserContext registrations resolve the base interface and cast it, so each
 * Fr interface shares one instance with its base and needs the base registration to exist.
 */
#region

using System;
using Apps.Core.Infrastructure.Settings;
using Global.AppAndroid.Core.Views;
using Global.Core.Domains.Account.Account;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Limits;
using Global.Core.Domains.Account.Limits.Fr;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.SideMenu;
using Global.Core.Infrastructure.Settings;
using Global.Core.Providers;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Auth;
using Global.Core.ViewModels.Documents;
using Global.Core.ViewModels.Transactions;
using Cirrious.CrossCore;

#endregion

namespace Global.AppAndroid.Evsavel.Fr.Infrastructure
{
	public class DependencyConfigurator
	{
		public static void RegisterTypes()
		{
			Mvx.LazyConstructAndRegisterSingleton<IAppSettings, AppSettingsFr>();
			// IocConstruct builds FrAuthService with its constructor arguments resolved from the
			// container.
			Mvx.LazyConstructAndRegisterSingleton<IAuthService>(() => Mvx.IocConstruct<FrAuthService>());
			Mvx.LazyConstructAndRegisterSingleton(() =>
			{
				var res = Mvx.Resolve<IAuthService>();
				if (res == null)
                    throw new InvalidOperationException("IAuthService should be resolved first.");
                // The cast throws InvalidCastException if IAuthService is ever mapped to a type
                // that does not implement IFrAuthService.
                return (IFrAuthService)res;
			});

			Mvx.LazyConstructAndRegisterSingleton<IUserContext>(() => Mvx.IocConstruct<FrUserContext>());
			Mvx.LazyConstructAndRegisterSingleton(() =>
			{
				var res = Mvx.Resolve<IUserContext>();
				if (res == null)
					throw new InvalidOperationException("IUserContext should be resolved first.");
				return (IFrUserContext)res;
			});

			Mvx.LazyConstructAndRegisterSingleton<IFrAuthApiClient, FrAuthApiClient>();
			// A fresh AuthApiClient is created on each resolve, unlike the shared Fr client above.
			Mvx.RegisterType<IAuthApiClient, AuthApiClient>();

            Mvx.LazyConstructAndRegisterSingleton<ILimitsService, FrLimitsService>();

			// View models registered with RegisterType are new per resolve; the footer and
			// contact-us view models are shared singletons.
			Mvx.RegisterType<ILoginViewModel, FrLoginViewModel>();
			Mvx.RegisterType<IDocumentsViewModel, FrDocumentsViewModel>();
			Mvx.LazyConstructAndRegisterSingleton<IFooterViewModel, FooterViewModel>();
			Mvx.RegisterType<IDocumentsSendViewModel, DocumentsSendViewModel>();
			Mvx.RegisterType<ITransactionsViewModel, TransactionsViewModel>();
			Mvx.RegisterType<IAccountViewModel, AccountViewModel>();
			Mvx.LazyConstructAndRegisterSingleton<IContactUsViewModel, BaseContactUsViewModel>();

			Mvx.LazyConstructAndRegisterSingleton<IAccountMenuProvider, FrAccountMenuProvider>();
			
			Mvx.LazyConstructAndRegisterSingleton<IDocumentsProvider, FrDocumentsProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IGlobalSideMenuItemProvider, FrGlobalSideMenuItemProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IDocumentsSendHelpViewProvider, FrDocumentsSendHelpViewProvider>();
		}
	}
}
