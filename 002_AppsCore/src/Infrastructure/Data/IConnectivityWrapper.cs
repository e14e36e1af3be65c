/*
 * Wraps access to the Connectivity plugin's current IConnectivity instance behind an interface.
 */
using Plugin.Connectivity.Abstractions;

namespace Apps.Core.Infrastructure.Data
{
    public interface IConnectivityWrapper
    {
        IConnectivity CurrentConnectivity { get; }
    }
}
