/*
 * Reads and submits the user's limits through one URI: GET returns FrUserLimits and POST returns
 * FrUserLimitsValidationResponse, each handed back through its interface type. A new client comes
 * from the factory on every call.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Account.Limits.Fr
{
    public class FrLimitsService : ILimitsService
    {
        private readonly IGlobalClientFactory _apiClientFactory;

        private const string LimitsUri = "fr/account/limits";

        public FrLimitsService(IGlobalClientFactory apiClientFactory)
        {
            _apiClientFactory = apiClientFactory;
        }

        public async Task<IUserLimits> GetLimitsAsync(CancellationToken cancellationToken)
        {
            var userLimits = await _apiClientFactory.Create().GetAsync<FrUserLimits>(LimitsUri, cancellationToken);

            return userLimits;
        }

        public async Task<IUserLimitsValidationResponse> SendLimitsAsync(CancellationToken cancellationToken, ILimitsModel limitModel)
        {

            // The model is posted as given, whichever ILimitsModel implementation the caller
            // passes.
            var frUserLimitsValidationResponse = await _apiClientFactory.Create().PostAsync<FrUserLimitsValidationResponse>(LimitsUri, limitModel, cancellationToken);

            return frUserLimitsValidationResponse;
        }
    }
}
