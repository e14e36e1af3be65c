/*
 * Exposes the user's SportTaxContext as a single read-only property.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
	public interface IUserTaxContext
	{
		SportTaxContext TaxContext { get; }
	}
}
