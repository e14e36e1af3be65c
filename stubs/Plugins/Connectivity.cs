// Stand-in for Plugin.Connectivity: the current connectivity of the machine.
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new MachineConnectivity();

        private class MachineConnectivity : IConnectivity
        {
            public bool IsConnected
            {
                get
                {
                    // A loopback interface counts as connected here, unlike the plugin.
                    return NetworkInterface.GetAllNetworkInterfaces()
                        .Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
                }
            }
        }
    }
}
