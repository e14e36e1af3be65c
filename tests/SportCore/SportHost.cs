/*
 * Builds the surroundings of the core tests: it clears the MvvmCross singletons and the IoC
 * container, registers a fake translation service and a real messenger, and wires a
 * BettingSlipService to a fake API and a TaxedSportUserContext. MvxCollection puts every test that
 * uses the container into one collection that does not run in parallel. Errors collects every
 * exception handed to the fake error handler, so a test can assert that none occurred.
 */
using System;
using System.Collections.Generic;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;
using Sport.WebApi.Model;
using Tests.Support;
using Xunit;

namespace Tests.SportCore
{
    /// <summary>
    /// Tests that set up the IoC container run one at a time: the container is shared.
    /// </summary>
    [CollectionDefinition("Mvx", DisableParallelization = true)]
    public class MvxCollection
    {
    }

    /// <summary>
    /// The sport user context with the tax context of a test (the real one is read from the
    /// server with the bet settings).
    /// </summary>
    public class TaxedSportUserContext : SportUserContext, ISportUserContext
    {
        /// <summary>
        /// Every service that the tests here leave alone is handed to the base class as a bare
        /// fake.
        /// </summary>
        public TaxedSportUserContext(ISportApiClientProxy api, IUserContext userContext, IMessenger messenger, IErrorHandler errorHandler)
            : base(api, Fake<ISportBatchRequestApiClient>.Make().Object, Fake<INetworkConnectionService>.Make().Object,
                Fake<IDefaultBetSettings>.Make().Object, userContext, messenger, errorHandler, Fake<IAppSettings>.Make().Object)
        {
        }

        /// <summary>
        /// Because the class lists ISportUserContext again, code reading the tax context through
        /// that interface gets this property, which a test can replace; it starts with no tax.
        /// </summary>
        public new SportTaxContext TaxContext { get; set; } = SportTaxContext.NoTaxContext;
    }

    /// <summary>
    /// A betting slip wired to fakes of the server and of the user: the texts are their keys,
    /// the limits come from the bet settings given.
    /// </summary>
    public class SportHost
    {
        public Fake<ISportApiClientProxy> Api { get; } = Fake<ISportApiClientProxy>.Make();
        public Fake<IUserContext> User { get; } = Fake<IUserContext>.Make();
        public List<Exception> Errors { get; } = new List<Exception>();
        public IMessenger Messenger { get; }
        public TaxedSportUserContext SportUserContext { get; }
        public BettingSlipService Slip { get; }

        public SportHost(BetSettings settings)
        {
            // Clearing before initializing keeps the registrations of an earlier test from
            // reaching this one.
            MvxSingleton.ClearAllSingletons();
            MvxSimpleIoCContainer.Initialize();
            var translations = Fake<ITranslationService>.Make()
                .On(nameof(ITranslationService.Get), args => args[1].ToString());
            Mvx.RegisterSingleton<ITranslationService>(translations.Object);
            Messenger = new Messenger(new MvxMessengerHub(), Fake<ILogger>.Make().Object);
            Mvx.RegisterSingleton<IMessenger>(Messenger);

            // Both handler methods record the exception and return null.
            var errorHandler = Fake<IErrorHandler>.Make()
                .On(nameof(IErrorHandler.Handle), args => { Errors.Add((Exception)args[0]); return null; })
                .On(nameof(IErrorHandler.HandleSafely), args => { Errors.Add((Exception)args[0]); return null; });
            // The settings object is kept, not copied, so a test can change a limit after the host
            // is built.
            SportUserContext = new TaxedSportUserContext(Api.Object, User.Object, Messenger, errorHandler.Object) { CurrentBetSettings = settings };
            Slip = new BettingSlipService(Messenger, Api.Object, SportUserContext, Fake<ISportOddsService>.Make().Object,
                Fake<IBettingSlipStore>.Make().Object, errorHandler.Object, Fake<IMessageBoxService>.Make().Object);
        }

        /// <summary>
        /// Returns a new object on each call, so changes made by one test leave the next one
        /// untouched.
        /// </summary>
        public static BetSettings Settings()
        {
            return new BetSettings
            {
                MinimumOddsLimit = 1.1m,
                MinimumOddsLimitLive = 1.1m,
                MinimumStakeAmount = 1m,
                MaximumPreLiveStakeAmount = 100m,
                MaximumLiveStakeAmount = 50m,
                MaximumNumberOfStakes = 3,
                MaximumPotentialWinningsLimit = 1000m
            };
        }

        public static AppSelectionBettingSlipVm Selection(int id, decimal odds, bool isLive = false)
        {
            // The event id is 100 plus the selection id, so picks with distinct ids fall on
            // distinct events.
            return new AppSelectionBettingSlipVm(odds, null, false) { Id = id, EventId = 100 + id, IsLive = isLive };
        }
    }
}
