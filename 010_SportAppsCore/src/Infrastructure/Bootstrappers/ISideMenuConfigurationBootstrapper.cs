/*
 * Registers side menu configuration with a provider through one synchronous, parameterless call.
 */
namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
	public interface ISideMenuConfigurationBootstrapper
	{
		void RegisterToProvider();
	}
}
