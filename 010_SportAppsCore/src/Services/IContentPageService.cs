using Global.Core.Domains.Content;
using System.Threading.Tasks;
using System.Threading;

namespace Sport.Apps.Core.Services
{
	public interface IContentPageService : IContentService
	{
		/// <summary>
		/// Page that explains cash-out to the user.
		/// </summary>
		Task<ContentPage> GetDiscoverCashoutPageAsync(CancellationToken cancellationToken);

		/// <summary>
		/// Gets the cash out banner html page for a user
		/// </summary>
		/// <param name="cancellationToken">Cancellation token.</param>
		Task<string> GetCashoutBannerPageAsync(CancellationToken cancellationToken);
	}
}
