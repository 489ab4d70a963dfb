namespace SafetySystemModel
{
    /// <summary>
    /// The configuration of a safety system.
    /// </summary>
    public class SafetySystemConfiguration
    {
    }
}
