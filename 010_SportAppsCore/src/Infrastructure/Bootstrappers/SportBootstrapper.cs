/*
 * Runs sport-specific startup work in three separately called stages. CreateDatabasesAsync creates
 * the volatile and static timestamped storage tables in parallel. InitializeAsync initializes the
 * sport user context, then preloads one batch of home-screen requests. InitializeFireAndForget
 * starts a background task that restores betting-slip selections and fetches live events to store
 * their count. Only CreateDatabasesAsync rethrows after reporting an error, so a caller can halt
 * startup when storage creation fails; the other stages report errors and carry on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Sport.Apps.Core.Infrastructure.Data;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public class SportBootstrapper : ISportBootstrapper
    {
        private readonly IBettingSlipService _bettingSlipService;
        private readonly ISportVolatileTimestampedDataStorage _sportVolatileTimestampedDataStorage;
        private readonly ISportStaticTimestampedDataStorage _sportStaticTimestampedDataStorage;
        private readonly IErrorHandler _errorHandler;
        private readonly ISportBatchRequestApiClient _sportBatchRequestApiClient;
        private readonly ISportUserContext _sportUserContext;
        private readonly ISportDataRepository _sportDataRepository;
        private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly IAsyncHelper _asyncHelper;

        public SportBootstrapper(
            IBettingSlipService bettingSlipService,
            ISportVolatileTimestampedDataStorage sportVolatileTimestampedDataStorage,
            ISportStaticTimestampedDataStorage sportStaticTimestampedDataStorage,
            ISportBatchRequestApiClient sportBatchRequestApiClient, 
            ISportUserContext sportUserContext,
            IErrorHandler errorHandler,
            ISportDataRepository sportDataRepository,
            ISportApiClientProxy sportApiClientProxy,
            IAsyncHelper asyncHelper)
        {
            _bettingSlipService = bettingSlipService;
            _sportVolatileTimestampedDataStorage = sportVolatileTimestampedDataStorage;
            _sportStaticTimestampedDataStorage = sportStaticTimestampedDataStorage;
            _sportBatchRequestApiClient = sportBatchRequestApiClient;
            _sportUserContext = sportUserContext;
            _errorHandler = errorHandler;
            _sportDataRepository = sportDataRepository;
            _sportApiClientProxy = sportApiClientProxy;
            _asyncHelper = asyncHelper;
        }

        public async Task CreateDatabasesAsync()
        {
            try
            {
                // Both InitializeTablesAsync calls begin as the array is built, so the two sets of
                // tables are created concurrently.
                var initializers = new[] { _sportVolatileTimestampedDataStorage.InitializeTablesAsync(), _sportStaticTimestampedDataStorage.InitializeTablesAsync() };
                await _asyncHelper.WhenAllWithTimeoutAsync(initializers).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
                // Rethrown after reporting, so the caller learns storage creation failed instead
                // of continuing without tables.
                throw;
            }
        }

        public async Task InitializeAsync()
        {
            try
            {
                // The user context is awaited before the batch is built, so the requests are only
                // sent once it has finished initializing.
                await _sportUserContext.InitializeAsync();

                //Preinitialize batch requests
                var httpGetRequestIds = new[]
                {
                    SportRequestIds.Sports,
                    SportRequestIds.HomeBoxesMarkets,
                    SportRequestIds.HomeLives,
                    SportRequestIds.HomeCarousel
                };

                // Four request ids are combined into one batch and sent without a cancellation
                // token; an error in building or sending it is only reported.
                var br = _sportBatchRequestApiClient.CreateSimpleBatchRequest(httpGetRequestIds);
                await _sportBatchRequestApiClient.SendAsync(br, CancellationToken.None, false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void InitializeFireAndForget()
        {
            // Task.Run returns at once and its task is not stored, so nothing awaits it; this
            // catch makes sure any escaping error is reported instead of going unobserved.
            Task.Run(async () =>
            {
                try
                {
                    await InitializeFireAndForgetAsync().ConfigureAwait(false); 
                }
                catch (Exception ex)
                {
                    _errorHandler.Handle(ex);
                }
            });
        }

        private async Task InitializeFireAndForgetAsync()
        {
            try
            {
                // The lives task is kept in a variable so its result can be read after the
                // combined wait.
                var getLivesTask = _sportApiClientProxy.GetLivesAsync(CancellationToken.None, false);

                var initializers = new Task[] { _bettingSlipService.InitializeSelectionsFromStoreAsync(CancellationToken.None), getLivesTask };
                await _asyncHelper.WhenAllWithTimeoutAsync(initializers).ConfigureAwait(false);

                // The wait can end before the lives task finishes, for example on timeout, so
                // IsCompleted is checked before Result. Result on a completed task does not block,
                // but a faulted task throws here and is caught below.
                if (getLivesTask.IsCompleted && getLivesTask.Result != null)
                {
                    var lives = getLivesTask.Result;
                    // Only the number of live events is stored, not the events themselves.
                    _sportDataRepository.StoreLivesCount(lives.Count());
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
