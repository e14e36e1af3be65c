/*
 * Pt payment checks that list the countries allowed for an IBAN and validate one IBAN. In
 * IsIbanValid the cancellation token comes before the iban.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Payment
{
	public interface IPtPaymentService
	{
		Task<List<CountryRegulation>> GetPtAllowedIbanCountries(CancellationToken cancellationToken);

		Task<bool> IsIbanValid(CancellationToken cancellationToken, string iban);
	}
}
