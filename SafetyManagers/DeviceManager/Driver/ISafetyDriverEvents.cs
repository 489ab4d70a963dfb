using System;

namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Il device è in grado di fornire un oggetto all'interfaccia ISafetyDriverEvents effettua gli invii degli eventi del driver.
    /// </summary>
    public interface ISafetyDriverEvents
    {
        /// <summary>
        /// Evento che viene scatenato quando si ha una variazione dello stato del safety device
        /// </summary>
        event EventHandler<DeviceStateEventArgs> DeviceStateUpdated;
        /// <summary>
        /// Evento che viene scatenato quando si ha una variazione dello stato del driver
        /// </summary>
        event EventHandler<DriverStateEventArgs> DriverStateUpdated;
    }
}
