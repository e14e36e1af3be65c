/*
 * Sport startup: awaitable database creation and initialization, plus a fire-and-forget
 * initialization.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
	public interface ISportBootstrapper
	{
		Task CreateDatabasesAsync();

		Task InitializeAsync();

		void InitializeFireAndForget();
	}
}
