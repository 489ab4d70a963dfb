/*
 * Bare exception with no message or payload, identified solely by its type.
 */
using System;

namespace SafetyManagers.DeviceManager.Driver
{
    public class NotConnectedException : Exception
    {
        public NotConnectedException() : base()
        {
        }
    }
}
