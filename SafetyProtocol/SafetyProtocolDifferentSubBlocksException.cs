using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Exception for different contents of subblocks with identical content,
    /// e.g. the two complementary blocks blocks inside a message
    /// </summary>
    public class SafetyProtocolDifferentSubBlocksException : SafetyProtocolException
    {
        /// <summary>
        /// Initialize an instancve of <see cref="SafetyProtocol.SafetyProtocolDifferentSubBlocksException"/> class.
        /// </summary>
        public SafetyProtocolDifferentSubBlocksException()
        {
        }
    }
}
