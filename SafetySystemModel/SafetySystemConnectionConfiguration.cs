namespace SafetySystemModel
{
    /// <summary>
    /// The list of devices on the bus of a safety system.
    /// </summary>
    public class SafetySystemConnectionConfiguration
    {
    }
}
