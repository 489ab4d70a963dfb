using System;

namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// La machina a stati del driver invia gli eventi utilizzando questa classe come argomento 
    /// </summary>
    public class DriverStateEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored as given; no range check is made on the percentage.
        /// </summary>
        public DriverStateEventArgs(byte CurrentStatePercentCompleted, DRIVER_STATE State)
        {
            this.CurrentStatePercentCompleted = CurrentStatePercentCompleted;
            this.State = State;
        }

        /// <summary>
        /// A byte, so 0 to 255; nothing here keeps it at or below 100.
        /// </summary>
        public byte CurrentStatePercentCompleted
        {
            get;
            set;
        }

        public DRIVER_STATE State
        {
            get;
            set;
        }
    }
}
