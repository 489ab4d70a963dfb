namespace SafetySystemModel
{
    /// <summary>
    /// The configuration of a safety device.
    /// </summary>
    public class SafetyDeviceConfiguration
    {
    }
}
