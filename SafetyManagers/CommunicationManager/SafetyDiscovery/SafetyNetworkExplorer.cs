using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SafetyManagers.DeviceManager.Driver;
using SafetyProtocol;
using SafetySystemModel;
using TaldaTor;

namespace SafetyManagers.CommunicationManager.SafetyDiscovery
{
    /// <summary>
    /// Finds the safety systems on the network: it sends a discovery request over UDP to the
    /// address of the setting DiscoveryAddress and hands each answer to the registered drivers.
    /// </summary>
    public class SafetyNetworkExplorer
    {
        /// <summary>
        /// Type id and checksum seed of the discovery request frame.
        /// </summary>
        private const byte DISCOVERY_TYPE_ID = 1;
        private const uint DISCOVERY_CHECKSUM_SEED = 0xFFFFFFFF;

        private const string DISCOVERY_ADDRESS = "DiscoveryAddress";

        protected List<ISafetyDriver> drivers = new List<ISafetyDriver>();

        /// <summary>
        /// The systems found, by the endpoint they answered from.
        /// </summary>
        protected Dictionary<IPEndPoint, SafetySystem> safetyDiscoveryItems = new Dictionary<IPEndPoint, SafetySystem>();

        protected DISCOVERY_STATE state = DISCOVERY_STATE.OFF;
        protected UdpState udpState;

        public void registerDriver(ISafetyDriver driver)
        {
            drivers.Add(driver);
        }

        /// <summary>
        /// A copy of the systems found so far.
        /// </summary>
        public List<SafetySystem> getSafetyDiscoveryItems()
        {
            lock (safetyDiscoveryItems)
            {
                return safetyDiscoveryItems.Values.ToList();
            }
        }

        /// <summary>
        /// Binds the local discovery port, starts receiving and sends a request; false when the
        /// network cannot be used.
        /// </summary>
        public bool startDiscovery()
        {
            if (state == DISCOVERY_STATE.ON)
            {
                return true;
            }
            try
            {
                udpState.UDPClient = new UdpClient(SafetyNetworkExplorerConfiguration.GetDiscoveryPortLocal());
                udpState.UDPClient.EnableBroadcast = true;
                udpState.EP = new IPEndPoint(IPAddress.Parse((string)SettingsManager.Current.GetValue(DISCOVERY_ADDRESS)),
                    SafetyNetworkExplorerConfiguration.GetDiscoveryPortRemote());
                state = DISCOVERY_STATE.ON;
                udpState.UDPClient.BeginReceive(new AsyncCallback(receiveCallback), udpState);
                asynchronousDiscoveryCommand();
            }
            catch (SocketException)
            {
                closeClient();
                state = DISCOVERY_STATE.ERROR;
            }
            return state == DISCOVERY_STATE.ON;
        }

        /// <summary>
        /// Stops receiving and forgets the systems found.
        /// </summary>
        public bool stopDiscovery()
        {
            pauseDiscovery();
            lock (safetyDiscoveryItems)
            {
                safetyDiscoveryItems.Clear();
            }
            return true;
        }

        public bool restartDiscovery()
        {
            stopDiscovery();
            return startDiscovery();
        }

        /// <summary>
        /// Stops receiving and keeps the systems found.
        /// </summary>
        public bool pauseDiscovery()
        {
            closeClient();
            state = DISCOVERY_STATE.OFF;
            return true;
        }

        /// <summary>
        /// Sends a discovery request; the answers arrive on the receive started by startDiscovery.
        /// </summary>
        public void asynchronousDiscoveryCommand()
        {
            if (state != DISCOVERY_STATE.ON)
            {
                return;
            }
            byte[] request;
            Utils.packMessage(new byte[0], new TypeID(DISCOVERY_TYPE_ID), new Timestamp(DateTime.UtcNow), DISCOVERY_CHECKSUM_SEED, out request);
            try
            {
                udpState.UDPClient.Send(request, request.Length, udpState.EP);
            }
            catch (SocketException)
            {
                state = DISCOVERY_STATE.ERROR;
            }
        }

        private void receiveCallback(IAsyncResult asyncResult)
        {
            UdpState receiveState = (UdpState)asyncResult.AsyncState;
            IPEndPoint from = null;
            byte[] answer;
            try
            {
                answer = receiveState.UDPClient.EndReceive(asyncResult, ref from);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                answer = null;
            }

            if (answer != null)
            {
                foreach (ISafetyDriver driver in drivers)
                {
                    try
                    {
                        SafetySystem safetySystem = driver.parseSafetySystem(answer);
                        safetySystem.EndPoint = from;
                        lock (safetyDiscoveryItems)
                        {
                            safetyDiscoveryItems[from] = safetySystem;
                        }
                        break;
                    }
                    catch (InvalidDiscoveredDeviceStreamException)
                    {
                    }
                }
            }

            try
            {
                receiveState.UDPClient.BeginReceive(new AsyncCallback(receiveCallback), receiveState);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void closeClient()
        {
            if (udpState.UDPClient != null)
            {
                udpState.UDPClient.Close();
                udpState.UDPClient = null;
            }
        }
    }
}
