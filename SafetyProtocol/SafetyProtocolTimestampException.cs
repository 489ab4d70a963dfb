namespace SafetyProtocol
{
    /// <summary>
    /// Thrown when a message's timestamp evaluates to an unexpected value.
    /// </summary>
    public class SafetyProtocolTimestampException : SafetyProtocolException
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.SafetyProtocolTimestampException"/> class.
        /// </summary>
        public SafetyProtocolTimestampException()
        {
        }
    }
}
