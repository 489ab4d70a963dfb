using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Exception for mismatches between the safety configuration of a connected safety system
    /// and a stored safety configuration during the safety system discovery.
    /// </summary>
    public class DiscoveredSafetySystemConnectedSafetySystemMismatchException : System.Exception
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.DiscoveredSafetySystemConnectedSafetySystemMismatchException"/> class.
        /// </summary>
        public DiscoveredSafetySystemConnectedSafetySystemMismatchException()
        {
        }
    }
}
