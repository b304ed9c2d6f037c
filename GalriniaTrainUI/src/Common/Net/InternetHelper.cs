using System.Net.NetworkInformation;

namespace Galrinia.Train.Common.Net
{
    public static class InternetHelper
    {
        /// <summary>
        /// Whether the machine is connected: the Windows call of this name is not there under Mono,
        /// so the answer comes from the network interfaces (one up, other than loopback). No
        /// connection flags are reported.
        /// </summary>
        public static bool InternetGetConnectedState(ref int connectionDescription, int reservedValue)
        {
            connectionDescription = 0;
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
