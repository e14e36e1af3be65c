/*
 * Contract for a single synchronous, parameterless plugin initialization step.
 */
namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public interface IPluginBootstrapper
    {
        void Initialize();
    }
}
