/*
 * Registers the application's services, view models and framework hooks in the MvvmCross IoC
 * container. Almost every registration is a lazy singleton: nothing is built until its interface
 * is first resolved, and every later resolution returns that one instance. Because construction is
 * deferred, the order of these calls does not set the order in which objects are built. Two
 * interface pairs share one object: the common user context and the common auth service resolve
 * the full user context or auth service and cast it. The updater settings are registered as a
 * plain type instead.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Trace;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Parse;
using Cirrious.MvvmCross.Binding.Parse.Binding.Lang;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains;
using Global.Core.Domains.Account;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Admin;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Footers;
using Global.Core.Domains.Translations;
using Global.Core.Domains.Language;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Mailbox;
using Global.Core.Domains.Other.Contact;
using Global.Core.Domains.Payment;
using Global.Core.Domains.Promotions;
using Global.Core.Domains.SideMenu;
using Global.Core.Events;
using Global.Core.Infrastructure.Bootstrappers;
using Global.Core.Infrastructure.Data;
using Global.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.Ui.Html;
using Global.Core.Infrastructure.Ui;
using Global.Core.Infrastructure.WebApi;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Auth.Pt;
using Global.Core.ViewModels.SideMenu;
using Global.Core.Infrastructure.ApplicationState;
using Global.Core.Infrastructure.StateMachine;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;

namespace Global.Core.Infrastructure
{
    public class GlobalDependencyConfigurator
    {
        /// <summary>
        /// Must run before anything resolves these interfaces, because the factories and
        /// constructors only look up their dependencies at first resolution.
        /// </summary>
        public static void RegisterTypes()
        {

            //Global part

            Mvx.LazyConstructAndRegisterSingleton<ICrashManagment, CrashManagment>();

            // Trace

            Mvx.LazyConstructAndRegisterSingleton<IMvxTrace, DebugTrace>();


            // Settings
            Mvx.LazyConstructAndRegisterSingleton<ISettings>(() => CrossSettings.Current);


            // Messaging
            Mvx.LazyConstructAndRegisterSingleton<IMessenger, Messenger>();

            // Code injection for MvvmCross
            Mvx.LazyConstructAndRegisterSingleton<IApiHandshakeService, ApiHandshakeService>();
            Mvx.LazyConstructAndRegisterSingleton<IApiHandshakeServiceFactory, ApiHandshakeServiceFactory>();


            //Deep link provider
            Mvx.LazyConstructAndRegisterSingleton<IGlobalDeepLinkProvider, GlobalDeepLinkProvider>();

            //Token service
            Mvx.LazyConstructAndRegisterSingleton<ITokenService, TokenService>();

            Mvx.LazyConstructAndRegisterSingleton<IGlobalClientFactory, GlobalClientFactory>();

            Mvx.LazyConstructAndRegisterSingleton<IGlobalTimestampedDataStorage, GlobalTimestampedDataFileStorage>();

            // IocConstruct fills UserContext's constructor parameters from the container; this
            // factory runs once, on the first resolution of IUserContext.
            Mvx.LazyConstructAndRegisterSingleton<IUserContext>(() =>
            {
                var userContext = Mvx.IocConstruct<UserContext>();
                return userContext;
            });

            // trim context for common use
            Mvx.LazyConstructAndRegisterSingleton<IComUserContext>(() =>
            {
                // Reusing the IUserContext singleton means the common interface sees the same
                // object and state as the full one, and also forces IUserContext to be built first
                // if it has not been yet.
                var comUserContext = Mvx.Resolve<IUserContext>();
                if (comUserContext == null) 
                {
                    throw new InvalidOperationException("IUserContext should be resolved first.");
                }

                // Hard cast: the object registered for IUserContext must also implement
                // IComUserContext, or resolving IComUserContext throws InvalidCastException.
                return (IComUserContext)comUserContext;
            });

            Mvx.LazyConstructAndRegisterSingleton<IUserContextStateService, UserContextStateService>();

            Mvx.LazyConstructAndRegisterSingleton<ILanguageService, LanguageService>();
            // Language part

            // Translations part
            Mvx.LazyConstructAndRegisterSingleton<ITranslationService, TranslationService>();
   
            Mvx.LazyConstructAndRegisterSingleton<ICurrencyService, CurrencyService>();

            // Others
            Mvx.LazyConstructAndRegisterSingleton<IMailboxService, MailboxService>();
            Mvx.LazyConstructAndRegisterSingleton<ITransactionService, TransactionService>();
            Mvx.LazyConstructAndRegisterSingleton<IGlobalTranslationsBootstrapper, GlobalTranslationsBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<IUserCredentialsStore, UserCredentialsStore>();

            // Binding parsers
            Mvx.LazyConstructAndRegisterSingleton<IMvxLanguageBindingParser>(
                () => new MvxLanguageBindingParser
                {
                    DefaultBindingMode = Cirrious.MvvmCross.Binding.MvxBindingMode.OneWay
                });

            // Supplies localized text to the MvvmCross language bindings, whose parser is
            // registered above with one-way binding as the default mode.
            Mvx.LazyConstructAndRegisterSingleton<IMvxTextProvider, TranslationTextProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IMailbox, global::Global.Core.Domains.Mailbox.Mailbox>();

            Mvx.LazyConstructAndRegisterSingleton<IPromotionService, PromotionService>();

            Mvx.LazyConstructAndRegisterSingleton<IDocumentService, DocumentService>();

            Mvx.LazyConstructAndRegisterSingleton<IRealityCheckService, RealityCheckService>();

            Mvx.LazyConstructAndRegisterSingleton<IFooterService, FooterService>();

            Mvx.LazyConstructAndRegisterSingleton<IGlobalSideMenuItemProvider, GlobalSideMenuItemProvider>();
            Mvx.LazyConstructAndRegisterSingleton<ISideMenuService, SideMenuService>();
            Mvx.LazyConstructAndRegisterSingleton<IContactService, ContactService>();
            // GlobalSettings is what CrashManagment reads its crash counter from; since that class
            // is resolved lazily, registering the settings later in this method still works.
            Mvx.LazyConstructAndRegisterSingleton<IGlobalSettings, GlobalSettings>();

            Mvx.LazyConstructAndRegisterSingleton<IFirstLoadService, FirstLoadService>();
            // Registered as a plain type, not a singleton: every resolution of IUpdaterSettings
            // constructs a new AppSettings.
            Mvx.RegisterType<Apps.Core.Infrastructure.Settings.IUpdaterSettings, AppSettings>();

            Mvx.LazyConstructAndRegisterSingleton<IAutoLogoutService, AutoLogoutService>();

            // Same pattern as the user context: ComAuthService is built once through IocConstruct
            // and becomes the IAuthService singleton.
            Mvx.LazyConstructAndRegisterSingleton<IAuthService>(() =>
            {
                var comAuthService = Mvx.IocConstruct<ComAuthService>();
                return comAuthService;
            });

            // trim context for common use
            Mvx.LazyConstructAndRegisterSingleton<IComAuthService>(() =>
            {
                // Resolving IAuthService here makes both auth interfaces share one ComAuthService
                // instance and its state.
                var comUserContext = Mvx.Resolve<IAuthService>();
                if (comUserContext == null)
                {
                    throw new InvalidOperationException("IAuthService should be resolved first.");
                }

                // Hard cast: whatever is registered for IAuthService must implement
                // IComAuthService, or resolving IComAuthService throws InvalidCastException.
                return (IComAuthService)comUserContext;
            });

            Mvx.LazyConstructAndRegisterSingleton<ILegalService, LegalService>();

            Mvx.LazyConstructAndRegisterSingleton<IPtPaymentService, PaymentService>();

            Mvx.LazyConstructAndRegisterSingleton<ILegalContext, LegalContext>();

            Mvx.LazyConstructAndRegisterSingleton<IHyperTextService, HyperTextService>();

            Mvx.LazyConstructAndRegisterSingleton<ITokenRepository, TokenRepository>();

            // The app's ViewModelLocator is registered as the container's IMvxViewModelLocator, so
            // view model lookups through that interface use it.
            Mvx.LazyConstructAndRegisterSingleton<IMvxViewModelLocator, ViewModelLocator>();

            Mvx.LazyConstructAndRegisterSingleton<IGlobalBootstrapper, GlobalBootstrapper>();

            //Ui part
            Mvx.LazyConstructAndRegisterSingleton<IMessageBoxButtonExtractor, MessageBoxButtonExtractor>();

            Mvx.LazyConstructAndRegisterSingleton<IPrerequisiteChecker, PrerequisiteChecker>();

            //Trial management
            Mvx.LazyConstructAndRegisterSingleton<IAdminService, AdminService>();

            //Banner
            Mvx.LazyConstructAndRegisterSingleton<IPartnerBannerService, PartnerBannerService>();

            Mvx.LazyConstructAndRegisterSingleton<IApplicationStateMachineService, ApplicationStateMachineService>();

            Mvx.LazyConstructAndRegisterSingleton<IDefaultTranslationProvider, DefaultTranslationsProvider>();

            // These view models are singletons, so one instance and its state last for the
            // container's lifetime instead of being created anew on each resolution.
            Mvx.LazyConstructAndRegisterSingleton<IRealityCheckViewModel, RealityCheckViewModel>();

            Mvx.LazyConstructAndRegisterSingleton<IWithdrawPopUpViewModel, WithdrawPopUpViewModel>();

            //PT
            Mvx.LazyConstructAndRegisterSingleton<IPtMigrationDialogViewModel, PtMigrationDialogViewModel>();
            Mvx.LazyConstructAndRegisterSingleton<Apps.Core.Infrastructure.Mvvm.IHeaderViewModel, HeaderViewModel>();
        }
    }
}
