namespace SafetySystemModel
{
    /// <summary>
    /// The result of a teach-in.
    /// </summary>
    public class TeachInResult
    {
    }
}
