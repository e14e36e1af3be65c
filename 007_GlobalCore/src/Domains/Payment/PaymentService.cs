/*
 * Calls payment-related web API endpoints, each through a new client from the factory: the deposit
 * URL as a string, the list of countries allowed for PT IBANs, and a server-side IBAN validity
 * check.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Payment
{
    public class PaymentService : IPaymentService, IPtPaymentService
    {
        private readonly IGlobalClientFactory _globalClientFactory;

        public PaymentService(
            IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public async Task<string> GetPaymentUrl(CancellationToken cancellationToken)
        {
            var requestUri = $"payments/depositUrl?ok{string.Empty}&ko={string.Empty}";
            var url = await _globalClientFactory.Create().GetAsync<string>(requestUri, cancellationToken);

            return url;
        }

        public async Task<List<CountryRegulation>> GetPtAllowedIbanCountries(CancellationToken cancellationToken)
        {
            var requestUri = $"pt/accountRegulation/PtIbanCountries";
            var model = await _globalClientFactory.Create().GetAsync<List<CountryRegulation>>(requestUri, cancellationToken);

            return model;
        }

        /// <summary>
        /// The server decides validity: the IBAN forms the last segment of the request path and the
        /// boolean response is returned as is. The token comes before the IBAN in the parameters.
        /// </summary>
        public async Task<bool> IsIbanValid(CancellationToken cancellationToken, string iban)
        {
            var requestUri = $"accountRegulation/isIbanValid/{iban}";
            var model = await _globalClientFactory.Create().GetAsync<bool>(requestUri, cancellationToken);

            return model;
        }
    }
}
