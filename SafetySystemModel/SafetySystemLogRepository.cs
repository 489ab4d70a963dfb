namespace SafetySystemModel
{
    /// <summary>
    /// The log of a safety system.
    /// </summary>
    public class SafetySystemLogRepository
    {
    }
}
