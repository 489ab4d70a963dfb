using System.Collections.Generic;
using SafetyManagers.DeviceManager.Driver;
using SG4E;

namespace SafetyManagers.DeviceManager
{
    /// <summary>
    /// Holds the driver of every series that the program knows, keyed by its series id.
    /// </summary>
    public class CSafetyDeviceManager
    {
        private static CSafetyDeviceManager _instance = null;

        private Dictionary<uint, ISafetyDriver> drivers = new Dictionary<uint, ISafetyDriver>();

        private CSafetyDeviceManager()
        {
            ISafetyDriver sg4eDriver = new SG4EDriver();
            drivers.Add(sg4eDriver.getSeriesID().getID(), sg4eDriver);
        }

        public static CSafetyDeviceManager Instance
        {
            get { return _instance ?? (_instance = new CSafetyDeviceManager()); }
        }

        public Dictionary<uint, ISafetyDriver> getDrivers()
        {
            return drivers;
        }
    }
}
