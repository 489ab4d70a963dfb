namespace SafetyProtocol
{
    /// <summary>
    /// Thrown when a MessageBlockItem (a subblock of a message) is larger than expected.
    /// </summary>
    public class SafetyProtocolTranslationException : SafetyProtocolException
    {
        /// <summary>
        ///  Initialize an instance of <see cref="SafetyProtocol.SafetyProtocolTranslationException"/> class.
        ///  </summary>
        public SafetyProtocolTranslationException()
        {
        }
    }
}
