namespace SafetyProtocol
{
    /// <summary>
    /// Indicates the reception of a message TypeID that was not expected.
    /// </summary>
    public class UnexpectedTypeIDException : SafetyProtocolException
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.UnexpectedTypeIDException"/> class.
        /// </summary>
        public UnexpectedTypeIDException()
        {
        }
    }
}
