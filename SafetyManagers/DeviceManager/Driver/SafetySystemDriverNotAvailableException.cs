using System;

namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Thrown when no driver serves the series of a safety system.
    /// </summary>
    public class SafetySystemDriverNotAvailableException : Exception
    {
        public SafetySystemDriverNotAvailableException() : base()
        {
        }
    }
}
