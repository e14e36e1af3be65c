/*
 * Exposes the Connectivity plugin's shared CrossConnectivity.Current instance through
 * IConnectivityWrapper, read again on every access.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace Apps.Core.Infrastructure.Data
{
    public class ConnectivityWrapper : IConnectivityWrapper
    {
        public IConnectivity CurrentConnectivity
        {
            get { return CrossConnectivity.Current; }
        }
    }
}
