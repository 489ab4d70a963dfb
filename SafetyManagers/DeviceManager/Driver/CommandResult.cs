namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Enum con i comandi di risposta possibili al driver
    /// </summary>
    public enum CommandResult
    {
        /// <summary>
        /// Callers read the outcome of a command from this value rather than from an exception;
        /// details of a failure come from the driver's getLastException.
        /// </summary>
        COMMAND_OK,
        COMMAND_FAILED,
        COMMAND_REJECTED
    }
}
