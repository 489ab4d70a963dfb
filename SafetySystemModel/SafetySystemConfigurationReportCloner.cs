namespace SafetySystemModel
{
    /// <summary>
    /// The cloning report of a safety system.
    /// </summary>
    public class SafetySystemConfigurationReportCloner
    {
    }
}
