using System.Net;
using System.Net.Sockets;

namespace SafetyManagers.CommunicationManager.SafetyDiscovery
{
    /// <summary>
    /// Struttura utilizzato dal DiscoveryManager per inviare richieste UDP
    /// </summary>
    public struct UdpState
    {
        /// <summary>
        /// Remote endpoint paired with the client that sends to it; as a struct, copies do not
        /// share later field changes.
        /// </summary>
        public IPEndPoint EP;
        public UdpClient UDPClient;
    }
}
