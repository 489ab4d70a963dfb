namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Utilizzato nei metodi con callback per informare la callback di chi è il chiamante.
    /// </summary>
    public enum DRIVER_STATE
    {
        /// <summary>
        /// Values carried by DriverStateUpdated; READING and WRITING mark a command in progress.
        /// </summary>
        DISCONNECTED,
        IDLE,
        READING,
        WRITING,
        ERROR
    }
}
