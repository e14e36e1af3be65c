/*
 * A cancellable footer fetch with an optional forceRefresh flag that defaults to false.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Footers
{
	public interface IFooterService
	{
		Task<FooterModel> GetFooterAsync(CancellationToken cancellationToken, bool forceRefresh = false);
	}
}
