namespace DomainObjects.Devices
{
    /// <summary>
    /// A device model that the list of online devices shows.
    /// </summary>
    public class OnlineDeviceModel
    {
        /// <summary>
        /// True for a device found on the network, false for a simulated one.
        /// </summary>
        public bool IsOnline { get; set; }
    }
}
