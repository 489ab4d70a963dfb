namespace SafetyProtocol
{
    /// <summary>
    /// Thrown when the CRC-checksum of an incoming message does not evaluate to the expected value.
    /// </summary>
    public class SafetyProtocolChecksumException : SafetyProtocolException
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.SafetyProtocolChecksumException"/> class.
        /// </summary>
        public SafetyProtocolChecksumException()
        {
        }
    }
}
