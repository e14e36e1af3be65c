/*
 * Marketing setup: synchronous deep link registration, then awaitable push and Google Tag Manager
 * initialization.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
	public interface IMarketingBootstrapper
	{
		void RegisterToProviderForDeepLinking();

		Task InitializePushAndGoogleTagManagerAsync();
	}
}
