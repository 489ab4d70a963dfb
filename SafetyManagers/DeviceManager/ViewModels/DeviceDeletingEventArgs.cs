/*
 * Event arguments holding one settable DeletedIndex integer, which is zero until it is assigned.
 */
using System;

namespace SafetyManagers.DeviceManager.ViewModels
{
    public class DeviceDeletingEventArgs : EventArgs
    {
        public int DeletedIndex { get; set; }
    }
}
