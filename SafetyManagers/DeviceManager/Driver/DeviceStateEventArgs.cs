/*
 * Event arguments with no members, so raising the event is the only information passed.
 */
using System;

namespace SafetyManagers.DeviceManager.Driver
{
    public class DeviceStateEventArgs : EventArgs
    {
        public DeviceStateEventArgs()
        {
        }
    }
}
