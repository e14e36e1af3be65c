/*
 * Contract for one asynchronous, parameterless crash recovery initialization step.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
	public interface ICrashRecoveryBootstrapper
	{
		Task Initialize();
	}
}
